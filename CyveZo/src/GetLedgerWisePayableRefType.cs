/*
 * Carries one payable reference: voucher number, date text, transaction name, voucher amount,
 * pending amount and balance, with no computation linking them.
 */
namespace CyveZo
{
    public class GetLedgerWisePayableRefType
    {
        public string VchNo { get; set; } = default!;
        public string TrnDate { get; set; } = default!;
        public string TrnName { get; set; } = default!;
        public decimal VchAmount { get; set; } = default!;
        public decimal PendingAmount { get; set; } = default!;
        public decimal Balance { get; set; } = default!;
    }
}
