/*
 * Holds one customer's overall balance with ledger id, name, address line, TinNo and overall
 * credit limit; nothing here compares Balance to the limit.
 */
namespace CyveZo
{
    public class GetRptGetCustomerWiseOutstandingType
    {
        public int LedgerId { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public string Add1 { get; set; } = default!;
        public string TinNo { get; set; } = default!;
        public decimal OverallCreditLimit { get; set; } = default!;
        public decimal Balance { get; set; } = default!;
    }
}
