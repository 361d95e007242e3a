/*
 * Holds the header of one purchase order as settable properties with no logic; its field set
 * matches GoodsReceipt apart from the names of the id and the account value.
 */
namespace CyveZo;

public class SavePurchaseOrder
{
    public int PurchaseId { get; set; }
    public string Series { get; set; } = null!;
    public int Vno { get; set; }
    public int FinYear { get; set; }
    public DateTime BillDate { get; set; }
    public DateTime InvDate { get; set; }
    public string SupInvNo { get; set; } = null!;
    public int LedgerId { get; set; }
    public int GodownId { get; set; }
    public string AgnstSeries { get; set; } = null!;
    public int AgnstVno { get; set; }
    public int AgnstFinYear { get; set; }
    public double ItemTotal { get; set; }
    public double TaxAbleAmt { get; set; }
    public double PurchaseAccountVal { get; set; }
    public double TaxTotal { get; set; }
    public double LineDiscountTotalAmt { get; set; }
    public double LineSchemeTotalAmt { get; set; }
    public double DiscAftTaxAmt { get; set; }
    public double GrandTotal { get; set; }
    public double RoundOff { get; set; }
    public bool IsVatOnMrp { get; set; }
    public string Narration { get; set; } = null!;
    public bool AutoRoundOff { get; set; }
    /// <summary>
    /// The SaveMode, UserId and MachineName trio recurs in every class here except
    /// LedgerInfoSalesVoucher; in this class the strings hold null until assigned.
    /// </summary>
    public string SaveMode { get; set; } = null!;
    public int UserId { get; set; }
    public string MachineName { get; set; } = null!;
}
