/*
 * Summary row for one goods receipt note. Unlike the sales-side rows it has no RouteId or AreaId;
 * it keeps the category and godown ids and a long TransactionId.
 */
namespace CyveZo;

public class MobOnlineTrnSummaryGoodsReceiptNoteType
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
