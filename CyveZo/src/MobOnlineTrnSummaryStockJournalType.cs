/*
 * Summary row for one stock journal. It has no party, cash flag or area fields; it keeps
 * Narration, the total, a long TransactionId, the completion flag, the godown and the list name.
 */
namespace CyveZo;

public class MobOnlineTrnSummaryStockJournalType
{
    public string VoucherNo { get; set; }
    public string TransactionDate { get; set; }
    public string Narration { get; set; }
    public decimal GrandTotal { get; set; }
    public long TransactionId { get; set; }
    public bool TransactionCompletedFlg { get; set; }
    public int GodownId { get; set; }
    public string Listname { get; set; }
}
