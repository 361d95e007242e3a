/*
 * Carries one employee record as plain auto-properties without logic or checks, and fields left
 * unset hold null, zero or false. It shares many member names with the customer and supplier
 * classes but has no common base type with them, so values move between them only by copying each
 * property.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_Employee 
    {
        /// <summary>
        /// ledgerId is a long, unlike the int ids in this class, and starts with a lower-case
        /// letter, which name-based mapping must match exactly.
        /// </summary>
        public  long ledgerId {get;set;}
        public  string LedgerCode {get;set;}
        public  string LedgerName {get;set;}
        public  string LedgerShortName {get;set;}
        public  string LedgerThirdPartyName {get;set;}
        public  int AccountHeadId {get;set;}
        public  string Add1 {get;set;}
        public  string Add2 {get;set;}
        public  string Add3 {get;set;}
        public  string Add4 {get;set;}
        public  string LandMark {get;set;}
        public  string PinCode {get;set;}
        public  string ContPerson {get;set;}
        public  string Mobile {get;set;}
        public  string Phone {get;set;}
        public  string EmailId {get;set;}
        public  string TinNo {get;set;}
        public  string FoodLicNo {get;set;}
        public  string DrugLicNo {get;set;}
        public  string CstNo {get;set;}
        public  string PanNo {get;set;}
        public  decimal BillWiseCreditLimit {get;set;}
        public  int BillWiseCreditDays {get;set;}
        public  decimal OverallCreditLimit {get;set;}
        public  int MaxNoOfPendingBills {get;set;}
        public  bool IsActive {get;set;}
        public  bool IsSpecial {get;set;}
        public  bool IsVatOnMrp {get;set;}
        public  bool IsForm45 {get;set;}
        public  bool IsTaxExempted {get;set;}
        public  string SalesBillSeries {get;set;}
        public  string PurchaseBillSeries {get;set;}
        public  string ListName {get;set;}
        /// <summary>
        /// EmplCatName and EmplCatId are stored separately, so changing one leaves the other as it
        /// was.
        /// </summary>
        public  string EmplCatName {get;set;}
        public  int EmplCatId {get;set;}
        public  bool TransationFlg {get;set;}
        public  int ConsoleId {get;set;}
        public  int ServerId {get;set;}
        public  int ConsoleClientId {get;set;}
    }
}
