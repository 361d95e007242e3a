/*
 * Represents one outstanding customer bill: ledger id and name, first address line, voucher
 * number, date text, bill amount, a NoOfDays count and the remaining balance.
 */
namespace CyveZo
{
    public class GetRptGetCustomerWiseBillOutstandingType
    {
        public int LedgerId { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public string Add1 { get; set; } = default!;
        public string VoucherNo { get; set; } = default!;
        public string TrnDate { get; set; } = default!;
        public decimal BillAmt { get; set; } = default!;
        public int NoOfDays { get; set; } = default!;
        public decimal Balance { get; set; } = default!;
    }
}
