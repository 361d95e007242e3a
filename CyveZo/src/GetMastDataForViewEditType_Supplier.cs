/*
 * Holds one supplier record as auto-properties without logic or validation, and unset members keep
 * null, zero or false. Its member set closely mirrors the customer class, but the two share no
 * base type, so code handling both must copy each property.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_Supplier 
    {
        /// <summary>
        /// ledgerId is a long that starts with a lower-case letter, while AccountHeadId, StateId
        /// and ConsoleClientId are int.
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
        public  string ListName {get;set;}
        public  bool IsInterState {get;set;}
        public  bool IsBranch {get;set;}
        public  string PartyBankName {get;set;}
        public  string PartyBankIFSC {get;set;}
        public  string PartyBankAccNo {get;set;}
        public  string SalesBillSeries {get;set;}
        public  string PurchaseBillSeries {get;set;}
        public  bool TransationFlg {get;set;}
        /// <summary>
        /// OpeningBalance is a decimal and DebitOrCredit is a free string. Nothing here limits the
        /// string's values or checks it against the balance.
        /// </summary>
        public  decimal OpeningBalance {get;set;}
        public  string DebitOrCredit {get;set;}
        public  string GSTIN {get;set;}
        /// <summary>
        /// StateId and StateName are separate properties, so setting one does not update the other.
        /// </summary>
        public  int StateId {get;set;}
        public  bool IsGSTRegistered {get;set;}
        public  string StateName {get;set;}
        public  int ConsoleId {get;set;}
        public  int ServerId {get;set;}
        public  int ConsoleClientId {get;set;}
    }
}
