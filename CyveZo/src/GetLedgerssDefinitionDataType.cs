/*
 * Declares a mutable class for a ledger account's master data: codes and names, account head,
 * address and contact details, tax and licence numbers, classification names, credit limits, role
 * and voucher-visibility flags, bill series, privilege card data, opening and closing balances,
 * and a transaction id. It has no behaviour, so its values are only what callers set.
 */
namespace CyveZo
{
    /// <summary>
    /// String properties start null through default!, despite their non-nullable declared type, so
    /// an address or licence field must be checked before use on a newly created instance.
    /// </summary>
    public class GetLedgerssDefinitionDataType
    {
        public string LedgerCode { get; set; } = default!;
        public string LedgerName { get; set; } = default!;
        public string LedgerShortName { get; set; } = default!;
        public string LedgerThirdPartyName { get; set; } = default!;
        public string AccountHeadName { get; set; } = default!;
        public string Add1 { get; set; } = default!;
        public string Add2 { get; set; } = default!;
        public string Add3 { get; set; } = default!;
        public string Add4 { get; set; } = default!;
        public string GSTIN { get; set; } = default!;
        /// <summary>
        /// IsGSTRegistered and GSTIN are set independently; the class does not require a GSTIN when
        /// the flag is true.
        /// </summary>
        public bool IsGSTRegistered { get; set; } = default!;
        public string StateName { get; set; } = default!;
        public string LandMark { get; set; } = default!;
        public string PinCode { get; set; } = default!;
        public string ContPerson { get; set; } = default!;
        public string Mobile { get; set; } = default!;
        public string Phone { get; set; } = default!;
        public string EmailId { get; set; } = default!;
        public string TinNo { get; set; } = default!;
        public string FoodLicNo { get; set; } = default!;
        public string DrugLicNo { get; set; } = default!;
        public string CstNo { get; set; } = default!;
        public string PanNo { get; set; } = default!;
        public string CustCatName { get; set; } = default!;
        public string CustGroupName { get; set; } = default!;
        public string AreaName { get; set; } = default!;
        public string RouteName { get; set; } = default!;
        public string EmplCatName { get; set; } = default!;
        /// <summary>
        /// Credit limits and day counts read as 0 when unassigned; the class itself gives 0 no
        /// special meaning.
        /// </summary>
        public decimal BillWiseCreditLimit { get; set; } = default!;
        public int BillWiseCreditDays { get; set; } = default!;
        public decimal OverallCreditLimit { get; set; } = default!;
        public int MaxNoOfPendingBills { get; set; } = default!;
        public bool SeriesWiseBlocking { get; set; } = default!;
        public bool IsActive { get; set; } = default!;
        public bool IsSpecial { get; set; } = default!;
        public bool IsInterState { get; set; } = default!;
        public bool IsBranch { get; set; } = default!;
        public bool IsVatOnMrp { get; set; } = default!;
        public bool IsForm45 { get; set; } = default!;
        public bool IsTaxExempted { get; set; } = default!;
        public string SalesBillSeries { get; set; } = default!;
        public string PurchaseBillSeries { get; set; } = default!;
        /// <summary>
        /// The customer, supplier and employee flags are separate booleans, so one ledger can carry
        /// any combination of them, including none.
        /// </summary>
        public bool IsCustomer { get; set; } = default!;
        public bool IsSupplier { get; set; } = default!;
        public bool IsEmployee { get; set; } = default!;
        /// <summary>
        /// Each per-voucher visibility flag is independent of ShowInTransactionVouchers; no
        /// property combines them.
        /// </summary>
        public bool ShowInTransactionVouchers { get; set; } = default!;
        public bool ShowInPurchaseVch { get; set; } = default!;
        public bool ShowInSalesVch { get; set; } = default!;
        public bool ShowInCreditNoteVch { get; set; } = default!;
        public bool ShowInDebitNoteVch { get; set; } = default!;
        public string PrivilageCardCode { get; set; } = default!;
        public decimal PrivilagePointsBalance { get; set; } = default!;
        /// <summary>
        /// The credit and debit sides of the opening and closing balances are kept in separate
        /// fields. Nothing here nets them or requires one side to be zero.
        /// </summary>
        public decimal OpeningBalCr { get; set; } = default!;
        public decimal OpeningBalDr { get; set; } = default!;
        public decimal ClosingCrBalance { get; set; } = default!;
        public decimal ClosingDrBalance { get; set; } = default!;
        public long TransId { get; set; } = default!;
    }
}
