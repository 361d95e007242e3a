/*
 * Holds one item record as auto-properties with no logic, so derived values such as margins are
 * never computed here and must be set by the caller. Unset members keep their type defaults: null
 * for strings, zero for numbers and false for flags.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_Items 
    {
        /// <summary>
        /// ItemId is a long, while the purchase item child class stores ItemId as an int. Copying a
        /// value there needs an explicit cast, and in an unchecked context that cast wraps any
        /// value above int.MaxValue.
        /// </summary>
        public  long ItemId {get;set;}
        public  string Itemcode {get;set;}
        public  string ItemName {get;set;}
        public  string ShortName {get;set;}
        public  string PrintName {get;set;}
        public  string ThirdPartyName {get;set;}
        public  string Discription {get;set;}
        /// <summary>
        /// These display names and the ids further down (ItemCatId, ItemGroupId, TaxGrpId,
        /// TaxConfId, UnitId) are independent, and nothing here keeps a name matched to its id.
        /// </summary>
        public  string ItemCatName {get;set;}
        public  string ItemGroupName {get;set;}
        public  string TaxGrpName {get;set;}
        public  string TaxConfName {get;set;}
        public  string UnitName {get;set;}
        public  decimal NetWeight {get;set;}
        public  bool IsDrug {get;set;}
        public  bool IsActive {get;set;}
        public  bool IsBlocked {get;set;}
        public  bool IsRawMaterial {get;set;}
        public  decimal Mrp {get;set;}
        public  decimal SalesMargin {get;set;}
        public  decimal MinOrderQty {get;set;}
        public  string ListName {get;set;}
        public  bool MrpTax {get;set;}
        public  bool MrpIncTax {get;set;}
        public  bool MaintainBatch {get;set;}
        public  bool MaintainPartNo {get;set;}
        public  int OuterPerCase {get;set;}
        public  int NosPerOuter {get;set;}
        public  int ItemGroupId {get;set;}
        public  int ItemCatId {get;set;}
        public  int TaxGrpId {get;set;}
        public  int TaxConfId {get;set;}
        public  int UnitId {get;set;}
        public  bool IsSemiProcessed {get;set;}
        public  bool IsFxdPriceList {get;set;}
        public  decimal MarginOnMrp {get;set;}
        public  bool IsService {get;set;}
        public  bool TransationFlg {get;set;}
        public  string EANCode {get;set;}
        public  bool UseEANForScanning {get;set;}
        public  decimal MaximumStock {get;set;}
        public  string HSNCode {get;set;}
        public  bool IsNonGST {get;set;}
        public  bool IsTaxExempt {get;set;}
        /// <summary>
        /// ProvisionalAssesmentOrdDt is a string, not a DateTime, so the type enforces no date
        /// format or validity.
        /// </summary>
        public  string ProvisionalAssesmentOrdDt {get;set;}
        public  string ProvisionalAssesmentOrdNo {get;set;}
        public  bool IsProvisionalAssesment {get;set;}
        public  int ConsoleId {get;set;}
        public  int ServerId {get;set;}
    }
}
