/*
 * Holds one supplier's overall balance with ledger id, name, address line and TinNo, but without
 * the credit limit that the customer type has.
 */
namespace CyveZo
{
    public class GetRptGetSupplierWiseOutstandingType
    {
        public int LedgerId { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public string Add1 { get; set; } = default!;
        public string TinNo { get; set; } = default!;
        public decimal Balance { get; set; } = default!;
    }
}
