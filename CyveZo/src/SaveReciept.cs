/*
 * Holds one receipt voucher header with the same fields as SavePayment except the id name; RecAmt,
 * IsCash and the cheque fields are stored as given, with no rule here tying them together.
 */
namespace CyveZo;


public class SaveReciept
{

    public int RecieptId { get; set; }
    public string Series { get; set; } = null!;
    public int Vno { get; set; }
    public int FinYear { get; set; }
    public DateTime RecptDate { get; set; }
    public int LedgerId { get; set; }
    public double RecAmt { get; set; }
    public bool IsCash { get; set; }
    public string Narration { get; set; } = null!;
    public DateTime ChqDate { get; set; }
    public string ChqNo { get; set; } = null!;
    public int EmplId { get; set; }
    /// <summary>
    /// Defaults to godown id 1, as in SavePayment.
    /// </summary>
    public int GodownId { get; set; } = 1;
    public bool IsOnAcc { get; set; }
    public int Bank { get; set; }
    public string SaveMode { get; set; } = null!;
    public int UserId { get; set; }
    public string MachineName { get; set; } = null!;
}
