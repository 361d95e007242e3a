/*
 * Carries one ledger's credit limits, balance, price list, pending-bill counts and contact fields
 * as a property bag with no behaviour of its own.
 */
namespace CyveZo
{
	public class GetLedgerInfoForSalesConsoleClientIdType
    {
        public string LedgerName { get; set; }
        public decimal BillWiseCreditLimit { get; set; }
        public int BillWiseCreditDays { get; set; }
        public decimal OverallCreditLimit { get; set; }
        public int MaxNoOfPendingBills { get; set; }
        public bool SeriesWiseBlocking { get; set; }
        public decimal BalAmt { get; set; }
        public int PriceListId { get; set; }
        public string PriceListName { get; set; }
        public int PendingBillCount { get; set; }
        public int PendingBillDayCount { get; set; }
        public string Add1 { get; set; }
        public string TinNo { get; set; }
        public string SalesBillSeries { get; set; }
        public string PurchaseBillSeries { get; set; }
        public string EmailId { get; set; }
        /// <summary>
        /// This is the only lower-case name and the only long in this type, so copying it into an
        /// int needs an explicit cast.
        /// </summary>
        public long ledgerId { get; set; }
    }
}
