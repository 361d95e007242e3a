/*
 * Lists one customer's name, two address lines, phone and mobile strings, and the ledger id; the
 * strings stay null until set.
 */
namespace CyveZo
{
    public class GetRptGetNonBilledCustomersType
    {
        public string LedgerName { get; set; } = default!;
        public string Add1 { get; set; } = default!;
        public string Add2 { get; set; } = default!;
        public string Phone { get; set; } = default!;
        public string Mobile { get; set; } = default!;
        public long ledgerId { get; set; } = default!;
    }
}
