/*
 * One ledger row for a master summary list. It holds its account head as both a name and an int
 * id, plus a decimal balance.
 */
namespace CyveZo;

public class MobOnlineMasterSummaryLedgersType
{
    public long LedgerId { get; set; }
    public string LedgerName { get; set; }
    public string AccountHeadName { get; set; }
    public string ListName { get; set; }
    public int AccountHeadId { get; set; }
    public decimal BalAmt { get; set; }
}
