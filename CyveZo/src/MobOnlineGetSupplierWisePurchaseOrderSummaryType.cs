/*
 * Plain supplier purchase order summary row with the fields of
 * MobOnlineGetCustomerWiseOrderSummaryType and PurchaseOrderId in place of SalesOrderId. It has no
 * notification, and BillDate defaults to DateTime.MinValue.
 */
using System;

namespace CyveZo;

public class MobOnlineGetSupplierWisePurchaseOrderSummaryType
{
    public string VchNo { get; set; }
    public string OrderDate { get; set; }
    public decimal GrandTotal { get; set; }
    public long PurchaseOrderId { get; set; }
    public string BillGenDate { get; set; }
    public DateTime BillDate { get; set; }
    public decimal BillAmount { get; set; }
    public bool BilledFlag { get; set; }
}
