/*
 * Holds one ledger's details for a sales voucher, with defaults so that a new instance already
 * names a ledger and a price list.
 */
namespace CyveZo;

public class LedgerInfoSalesVoucher
{    
    /// <summary>
    /// The id 24 and the name on the next line are set as a pair, as are PriceListId 1 and
    /// PriceListName; a new instance carries both halves, so edit each pair together.
    /// </summary>
    public int LedgerId { get; set; } = 24 ;
    public string LedgerName { get; set; } = "Counter Sales" ;
    public string Address { get; set; } = "" ;
    public string Tin { get; set; } = "";
    public int PriceListId { get; set; } = 1 ;
    public string PriceListName { get; set; } = "Default Pricelist" ;
    public string SalesBillSeries { get; set; } = "" ;
    public string PurchaseBillSeries { get; set; } = "" ;
    public double BillWiseCreditLimit { get; set; } = 0 ;
    public int BillWiseCreditDays { get; set; } = 0 ;
    public double OverallCreditLimit { get; set; } = 0 ;
    public int MaxNoOfPendingBills { get; set; } = 0 ;
    /// <summary>
    /// Has no initializer, so it is false on a new instance, as is IsGSTRegistered.
    /// </summary>
    public bool SeriesWiseBlocking { get; set; } 
    public double BalAmt { get; set; } = 0 ;
    public int PendingBillCount { get; set; } = 0 ;
    public int PendingBillDayCount { get; set; } = 0 ;
    public double BillAmt { get; set; } = 0 ;
    public string CustomerEmail { get; set; } = "" ;
    public bool IsGSTRegistered { get; set; } 
}
