/*
 * Has the same property set as GetLedgerWisePayableRefType but is a separate type, so an instance
 * of one cannot be passed where the other is expected.
 */
namespace CyveZo
{
    public class GetLedgerWiseRecivableRefType
    {
        public string VchNo { get; set; } = default!;
        public string TrnDate { get; set; } = default!;
        public string TrnName { get; set; } = default!;
        public decimal VchAmount { get; set; } = default!;
        public decimal PendingAmount { get; set; } = default!;
        public decimal Balance { get; set; } = default!;
    }
}
