/*
 * Carries one supplier ledger as a search-list entry with the same identity, address, contact,
 * registration, credit and status fields as the employee entry. In place of Code and
 * EmployeeListName it has LedgerCode and SupplierListName, and it adds inter-state and branch
 * flags. Nothing is validated or derived: each property simply stores what the caller sets.
 */
using System;


namespace CyveZo
{
    public class GetItemSearchListType_Supplier : IListname
    {

        public String LedgerName { get; set; }

        /// <summary>
        /// Int64 like the other search-list ledger ids. A value above Int32.MaxValue
        /// (2,147,483,647), such as 3,000,000,000, will not fit the Int32 LedgerId fields on the
        /// view/edit types.
        /// </summary>
        public Int64 ledgerId { get; set; }

        public String LedgerCode { get; set; }

        public String LedgerShortName { get; set; }

        public String LedgerThirdPartyName { get; set; }

        public String ListName { get; set; }

        public Int32 AccountHeadId { get; set; }

        public String Add1 { get; set; }

        public String Add2 { get; set; }

        public String Add3 { get; set; }

        public String Add4 { get; set; }

        public String LandMark { get; set; }

        public String PinCode { get; set; }

        public String ContPerson { get; set; }

        public String Mobile { get; set; }

        public String Phone { get; set; }

        public String EmailId { get; set; }

        public String TinNo { get; set; }

        public String FoodLicNo { get; set; }

        public String DrugLicNo { get; set; }

        public String CstNo { get; set; }

        public String PanNo { get; set; }

        public Decimal BillWiseCreditLimit { get; set; }

        public Int32 BillWiseCreditDays { get; set; }

        public Decimal OverallCreditLimit { get; set; }

        public Int32 MaxNoOfPendingBills { get; set; }

        public Boolean IsActive { get; set; }

        public Boolean IsSpecial { get; set; }

        public Boolean IsVatOnMrp { get; set; }

        public Boolean IsForm45 { get; set; }

        public Boolean IsTaxExempted { get; set; }

        public String SalesBillSeries { get; set; }

        public String PurchaseBillSeries { get; set; }

        public String SupplierListName { get; set; }

        /// <summary>
        /// Both flags read false when a row leaves them unset.
        /// </summary>
        public Boolean IsInterState { get; set; }

        public Boolean IsBranch { get; set; }
    }

}
