/*
 * Holds one payment voucher header as settable properties; its fields match SaveReciept one for
 * one apart from the id name, so keeping the two shapes aligned means editing both.
 */
namespace CyveZo;


public class SavePayment
{
    public int PaymentId { get; set; }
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
    /// Defaults to 1, so a new payment carries godown id 1 unless a caller sets another.
    /// </summary>
    public int GodownId { get; set; } = 1;
    public bool IsOnAcc { get; set; }
    public int Bank { get; set; }
    public string SaveMode { get; set; } = null!;
    public int UserId { get; set; }
    public string MachineName { get; set; } = null!;
}
