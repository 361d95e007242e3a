/*
 * Represents one outstanding supplier bill: ledger id and name, address line, voucher number, date
 * text and balance, without the bill amount the customer version carries.
 */
namespace CyveZo
{
    public class GetRptGetSupplierBillWiseOutstandingType
    {
        public int LedgerId { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public string Add1 { get; set; } = default!;
        public string VoucherNo { get; set; } = default!;
        public string TrnDate { get; set; } = default!;
        public decimal Balance { get; set; } = default!;
    }
}
