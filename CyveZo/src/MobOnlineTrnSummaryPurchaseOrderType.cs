/*
 * Summary row for one purchase order, with the same purchase-side shape of fields: party, cash
 * flag, total, category and godown ids, a long TransactionId and a completion flag.
 */
namespace CyveZo;

public class MobOnlineTrnSummaryPurchaseOrderType
{
    public string VoucherNo { get; set; }
    public string TransactionDate { get; set; }
    public string LedgerName { get; set; }
    public bool IsCash { get; set; }
    public decimal GrandTotal { get; set; }
    public int CustCatId { get; set; }
    public long TransactionId { get; set; }
    public bool TransactionCompletedFlg { get; set; }
    public int GodownId { get; set; }
    public string Listname { get; set; }
}
