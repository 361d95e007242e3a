/*
 * Holds one customer record as settable auto-properties with no validation or logic, so any range,
 * format or consistency rule must be applied by whoever fills or reads it. Members left unset keep
 * their type defaults: null strings, zero numbers and false flags.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_Customer 
    {
        /// <summary>
        /// The identifier is a long and starts with a lower-case letter, unlike its neighbours, so
        /// code that matches members by name must use this exact spelling.
        /// </summary>
        public  long ledgerId {get;set;}
        public  string LedgerCode {get;set;}
        public  string LedgerName {get;set;}
        public  string LedgerShortName {get;set;}
        public  string LedgerThirdPartyName {get;set;}
        public  string Add1 {get;set;}
        public  string Add2 {get;set;}
        public  string Add3 {get;set;}
        public  string Add4 {get;set;}
        public  string LandMark {get;set;}
        public  string PinCode {get;set;}
        public  string ContPerson {get;set;}
        public  string Mobile {get;set;}
        public  string Phone {get;set;}
        public  string TinNo {get;set;}
        public  string FoodLicNo {get;set;}
        public  string DrugLicNo {get;set;}
        public  string CstNo {get;set;}
        public  string PanNo {get;set;}
        /// <summary>
        /// Each name here and its matching id further down (CustCatName with CustCatID,
        /// CustGroupName with CustGroupID, AreaName with AreaId, RouteName with RouteID) is a
        /// separate property, and setting one never updates the other.
        /// </summary>
        public  string CustCatName {get;set;}
        public  string CustGroupName {get;set;}
        public  string AreaName {get;set;}
        public  string RouteName {get;set;}
        public  decimal BillWiseCreditLimit {get;set;}
        public  int BillWiseCreditDays {get;set;}
        public  decimal OverallCreditLimit {get;set;}
        public  int MaxNoOfPendingBills {get;set;}
        public  bool SeriesWiseBlocking {get;set;}
        public  bool IsActive {get;set;}
        public  bool IsSpecial {get;set;}
        public  bool IsVatOnMrp {get;set;}
        public  bool IsForm45 {get;set;}
        public  bool IsTaxExempted {get;set;}
        public  string SalesBillSeries {get;set;}
        public  string PurchaseBillSeries {get;set;}
        public  string ListName {get;set;}
        public  string EmailId {get;set;}
        public  int CustCatID {get;set;}
        public  int CustGroupID {get;set;}
        public  int AreaId {get;set;}
        public  int RouteID {get;set;}
        public  bool IsInterState {get;set;}
        public  bool IsBranch {get;set;}
        public  string PartyBankName {get;set;}
        public  string PartyBankIFSC {get;set;}
        public  string PartyBankAccNo {get;set;}
        public  bool TransationFlg {get;set;}
        /// <summary>
        /// OpeningBalance is a decimal and DebitOrCredit is a free string; nothing here ties the
        /// two together or limits which strings are accepted.
        /// </summary>
        public  decimal OpeningBalance {get;set;}
        public  string DebitOrCredit {get;set;}
        public  string GSTIN {get;set;}
        public  int StateId {get;set;}
        public  bool IsGSTRegistered {get;set;}
        public  string StateName {get;set;}
        public  string PrivilageCardCode {get;set;}
        public  int ConsoleId {get;set;}
        public  int ServerId {get;set;}
        public  int ConsoleClientId {get;set;}
    }
}
