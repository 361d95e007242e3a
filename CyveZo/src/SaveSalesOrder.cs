/*
 * Holds the header of one sales order as settable properties with no logic; it keeps the sales
 * bill's numbering, party, pricing and total fields but drops the cash received, card, dispatch
 * and transport details that SaveSales carries.
 */
namespace CyveZo;

public class SaveSalesOrder
{
    public int SalesOrderId { get; set; }
    public string Series { get; set; } = null!;
    public int Vno { get; set; }
    public int FinYear { get; set; }
    public DateTime BillDate { get; set; }
    public int LedgerId { get; set; }
    public int SalesmanId { get; set; }
    public int DeliverymanId { get; set; }
    public int PriceListId { get; set; }
    public bool UseAdditionalInfoOnBill { get; set; }
    public int BillingAddressId { get; set; }
    public int GodownId { get; set; }
    public string AgnstSeries { get; set; } = null!;
    public int AgnstVno { get; set; }
    public int AgnstFinYear { get; set; }
    public double ItemTotal { get; set; }
    public double TaxAbleAmt { get; set; }
    /// <summary>
    /// Named SalesAccountVal, the same as in SaveSales, rather than after the order.
    /// </summary>
    public double SalesAccountVal { get; set; }
    public double TaxTotal { get; set; }
    public double LineDiscountTotalAmt { get; set; }
    public double LineSchemeTotalAmt { get; set; }
    public double DiscAftTaxAmt { get; set; }
    public double GrandTotal { get; set; }
    public double RoundOff { get; set; }
    public double BillCashDiscPer { get; set; }
    public bool IsVatOnMrp { get; set; }
    public string Narration { get; set; } = null!;
    public bool AutoRoundOff { get; set; }
    public bool IsCash { get; set; }
    public DateTime PurchaseOrderDate { get; set; }
    public string SaveMode { get; set; } = null!;
    public int UserId { get; set; }
    public string MachineName { get; set; } = null!;
    /// <summary>
    /// Starts empty, unlike the null! strings above, and is declared after the save metadata rather
    /// than beside PurchaseOrderDate.
    /// </summary>
    public string PurchaseOrderNumber { get; set; } = "";
    public int ECOSellerId { get; set; } = 1;
}
