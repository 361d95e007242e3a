/*
 * Plain supplier purchase summary row that mirrors MobOnlineGetCustomerWiseBillSummaryType, with
 * PurchaseId in place of SalesId. Here unset strings are null rather than empty.
 */
using System;

namespace CyveZo;

public class MobOnlineGetSupplierWisePurchaseSummaryType
{
    public string BillNo { get; set; }
    public string InvoiceDate { get; set; }
    public decimal GrandTotal { get; set; }
    public decimal Balance { get; set; }
    public string DueDate { get; set; }
    public long PurchaseId { get; set; }
    public DateTime BillDate { get; set; }
    public int DaysPastDue { get; set; }
    public bool OverDueFlag { get; set; }
}
