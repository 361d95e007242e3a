/*
 * Holds one ledger line of a sales order's accounts section, tied to its order by SalesOrderId.
 * The surcharge flag, parent ledger and percent are stored values; nothing in this type computes
 * FinalAmount from them.
 */
namespace CyveZo;

public class GetSalesOrderAccountsDETBulkType
{
    public long SalesOrderId { get; set; }
    public int LedgerId { get; set; }
    public string LedgerName { get; set; }
    public decimal Amount { get; set; }
    public decimal ValueConverter { get; set; }
    public decimal FinalAmount { get; set; }
    public bool AcGridDat { get; set; }
    public bool IsSurcharge { get; set; }
    public int SurchargeParentLedger { get; set; }
    public decimal SurchargePercent { get; set; }
}
