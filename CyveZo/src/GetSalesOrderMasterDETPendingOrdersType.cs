/*
 * Holds one pending sales order header as settable properties with no behaviour. It stores the
 * order number in parts (Series, Vno, FinYear), the bill date, the party, and the against-document
 * reference. Godown, salesman, delivery, price list and route each come as an id plus a display
 * name. It also holds the cash and round-off flags, the cash discount percent, the purchase order
 * reference, and the cancel and partial-supply flags.
 */
using System;

namespace CyveZo;

public class GetSalesOrderMasterDETPendingOrdersType
{
    public long SalesOrderId { get; set; }
    public string Series { get; set; }
    public int Vno { get; set; }
    public int FinYear { get; set; }
    public DateTime BillDate { get; set; }
    public int LedgerId { get; set; }
    public string AgnstSeries { get; set; }
    public int AgnstVno { get; set; }
    public int AgnstFinYear { get; set; }
    public bool IsVatOnMrp { get; set; }
    public string Narration { get; set; }
    public string LedgerName { get; set; }
    public string GodownName { get; set; }
    public int GodownId { get; set; }
    public bool AutoRoundOff { get; set; }
    public string SalesMan { get; set; }
    public string Delivery { get; set; }
    public string PriceListName { get; set; }
    public bool UseAdditionalInfoOnBill { get; set; }
    public int BillingAddressId { get; set; }
    public int SalesmanId { get; set; }
    public int DeliverymanId { get; set; }
    public int PriceListId { get; set; }
    public int RouteID { get; set; }
    public string RouteName { get; set; }
    public decimal BillCashDiscPer { get; set; }
    public bool IsCash { get; set; }
    public string SalesBillSeries { get; set; }
    public string PurchaseOrderNumber { get; set; }
    /// <summary>
    /// DateTime is not nullable, so a row with no purchase order date still holds a value here:
    /// DateTime.MinValue unless the filler sets another.
    /// </summary>
    public DateTime PurchaseOrderDate { get; set; }
    public bool IsCanceled { get; set; }
    public bool PartialSupply { get; set; }
}
