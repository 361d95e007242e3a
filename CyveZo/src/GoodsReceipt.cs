/*
 * Carries the header values of one goods receipt as plain settable properties with no behaviour;
 * totals, dates and ids are stored exactly as the caller gives them.
 */
namespace CyveZo;

public class GoodsReceipt
{
    public int GoodsReceiptId { get; set; }
    /// <summary>
    /// null! only silences the nullable warning, so this string and every other one marked null!
    /// reads as null on a new instance until it is assigned.
    /// </summary>
    public string Series { get; set; } = null!;
    public int Vno { get; set; }
    public int FinYear { get; set; }
    public DateTime BillDate { get; set; }
    public DateTime InvDate { get; set; }
    public string SupInvNo { get; set; } = null!;
    public int LedgerId { get; set; }
    public int GodownId { get; set; }
    /// <summary>
    /// AgnstSeries, AgnstVno and AgnstFinYear follow the same shape as the Series, Vno and FinYear
    /// triple above.
    /// </summary>
    public string AgnstSeries { get; set; } = null!;
    public int AgnstVno { get; set; }
    public int AgnstFinYear { get; set; }
    public double ItemTotal { get; set; }
    public double TaxAbleAmt { get; set; }
    public double GoodsReceiptAccountVal { get; set; }
    public double TaxTotal { get; set; }
    public double LineDiscountTotalAmt { get; set; }
    public double LineSchemeTotalAmt { get; set; }
    public double DiscAftTaxAmt { get; set; }
    public double GrandTotal { get; set; }
    public double RoundOff { get; set; }
    public bool IsVatOnMrp { get; set; }
    public string Narration { get; set; } = null!;
    public bool AutoRoundOff { get; set; }
    public string SaveMode { get; set; } = null!;
    public int UserId { get; set; }
    public string MachineName { get; set; } = null!;
}
