/*
 * Describes one van statement line: bill date text, ledger name, second address line, voucher
 * number, cash, credit, tax and total amounts, and the outstanding balance.
 */
namespace CyveZo
{
    public class GetPrnVanStatementType
    {
        public string BillDate { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public string Add2 { get; set; } = default!;
        public string VchNo { get; set; } = default!;
        public decimal Cash { get; set; } = default!;
        public decimal Credit { get; set; } = default!;
        public decimal TaxTotal { get; set; } = default!;
        public decimal Amount { get; set; } = default!;
        public decimal OutStanding { get; set; } = default!;
        /// <summary>
        /// EwayBillNo is the only property declared nullable, so null is an expected value for it.
        /// </summary>
        public string? EwayBillNo { get; set; } = default!;
    }
}
