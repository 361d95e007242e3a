/*
 * Holds one ledger's name, first address line, received amount and ledger id.
 */
namespace CyveZo
{
    public class GetRptGetRoutwiseWiseRetailerCollectionType
    {
        public string LedgerName { get; set; } = default!;
        public string Add1 { get; set; } = default!;
        public decimal RecAmt { get; set; } = default!;
        public long ledgerId { get; set; } = default!;
    }
}
