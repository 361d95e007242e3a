/*
 * Summary row for one sales order, with the same fields as the sales and receipt rows. The
 * completion flag is a stored value and is not worked out here.
 */
namespace CyveZo;

public class MobOnlineTrnSummarySalesOrderType
{
    public string VoucherNo { get; set; }
    public string TransactionDate { get; set; }
    public string LedgerName { get; set; }
    public bool IsCash { get; set; }
    public decimal GrandTotal { get; set; }
    public int RouteId { get; set; }
    public int AreaId { get; set; }
    public int CustCatId { get; set; }
    public long TransactionId { get; set; }
    public bool TransactionCompletedFlg { get; set; }
    public int GodownId { get; set; }
    public string Listname { get; set; }
}
