/*
 * Plain settable row for one supplier payment, with the fields of
 * MobOnlineGetCustomerWiseReceiptsSummaryType and PaymentId in place of RecieptId. It has no
 * change notification and no initial values.
 */
using System;

namespace CyveZo;

public class MobOnlineGetSupplierWisePaymentSummaryType
{
    public string VchNo { get; set; }
    public string RcptDate { get; set; }
    public decimal RecAmt { get; set; }
    public bool IsCash { get; set; }
    public string ChequeDate { get; set; }
    public DateTime RecptDate { get; set; }
    public long PaymentId { get; set; }
}
