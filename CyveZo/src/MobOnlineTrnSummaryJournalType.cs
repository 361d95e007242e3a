/*
 * Summary row for one journal entry. It differs from the other transaction rows in two ways:
 * TransactionId is int rather than long, so copying a long id into it needs an explicit narrowing
 * cast, and it adds Narration.
 */
namespace CyveZo;

public class MobOnlineTrnSummaryJournalType
{
    public string VoucherNo { get; set; }
    public string TransactionDate { get; set; }
    public string LedgerName { get; set; }
    public bool IsCash { get; set; }
    public decimal GrandTotal { get; set; }
    public int RouteId { get; set; }
    public int AreaId { get; set; }
    public int CustCatId { get; set; }
    public int TransactionId { get; set; }
    public bool TransactionCompletedFlg { get; set; }
    public int GodownId { get; set; }
    public string Listname { get; set; }
    public string Narration { get; set; }
}
