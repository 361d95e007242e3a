/*
 * Carries one employee ledger as a search-list entry: identity and naming fields, address and
 * contact strings, registration numbers, credit limits and counts, status flags, bill series, and
 * EmployeeListName beside the general ListName. The class is a plain property bag with no checks,
 * so unset strings read null, numbers 0 and flags false.
 */
using System;


namespace CyveZo
{
    public class GetItemSearchListType_Employee : IListname
    {

        public String LedgerName { get; set; }

        /// <summary>
        /// Int64, wider than the Int32 LedgerId on the view/edit types, so copying into those needs
        /// a narrowing conversion.
        /// </summary>
        public Int64 ledgerId { get; set; }

        public String Code { get; set; }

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

        /// <summary>
        /// Credit limits are Decimal but credit days and the pending-bill count are Int32, and
        /// nothing here rejects a negative value.
        /// </summary>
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

        public String EmployeeListName { get; set; }
    }

}
