/*
 * Summary row for one payment, shaped like the goods receipt row: no route or area ids, with
 * category, godown, a long TransactionId and a completion flag.
 */
namespace CyveZo;

public class MobOnlineTrnSummaryPaymentType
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
