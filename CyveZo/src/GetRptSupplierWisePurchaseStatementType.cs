/*
 * Holds one ledger's Opening, Credit, Debit and BalanceStockVal as independent decimals. Nothing
 * here computes a balance from them, and ledgerId is a long.
 */
namespace CyveZo {
    /// <summary>
    /// GetRptSupplierWisePurchaseStatement procedure retun type.
    /// </summary>
    public class GetRptSupplierWisePurchaseStatementType {
        public long ledgerId { get; set; }
        public string LedgerName { get; set; }
        public decimal Opening { get; set; }
        public decimal Credit { get; set; }
        public decimal Debit { get; set; }
        public decimal BalanceStockVal { get; set; }
    }
}
