/*
 * Holds one item line as auto-properties with no logic. Quantities, rates, discounts and selling
 * prices are all stored values, so nothing here recomputes one when another changes. Unset members
 * default to null, zero or false.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_PurchaseItemChild 
    {
        public  int Slno {get;set;}
        /// <summary>
        /// ItemId is an int here, while the items class uses a long for the member of the same
        /// name, so copying an id across needs an explicit cast.
        /// </summary>
        public  int ItemId {get;set;}
        public  string ItemName {get;set;}
        public  decimal MRP {get;set;}
        public  int ItemBaseUnitId {get;set;}
        public  string ItemBaseUnitName {get;set;}
        public  string Unit {get;set;}
        public  int ItemTaxConfId {get;set;}
        public  decimal SalesMargin {get;set;}
        public  decimal MarginOnMrp {get;set;}
        public  int OuterPerCase {get;set;}
        public  int NosPerOuter {get;set;}
        public  bool MaintainBatch {get;set;}
        public  bool MaintainPartNo {get;set;}
        public  bool MrpTax {get;set;}
        public  bool MrpInclOfTax {get;set;}
        /// <summary>
        /// OrdSeries, OrdVno and OrdFinYear are three separate fields with no combined key type, so
        /// comparing two lines by them means checking all three.
        /// </summary>
        public  string OrdSeries {get;set;}
        public  int OrdVno {get;set;}
        public  int OrdFinYear {get;set;}
        public  decimal OrderMrp {get;set;}
        public  decimal OrderQty {get;set;}
        public  decimal OrderRate {get;set;}
        public  bool TaxableInclusiveOfScheme {get;set;}
        /// <summary>
        /// Qty, FreeQty and RplQty are decimals, so fractional quantities can be stored whatever
        /// the unit setting.
        /// </summary>
        public  decimal FreeQty {get;set;}
        public  decimal RplQty {get;set;}
        public  decimal Qty {get;set;}
        public  decimal InputRate {get;set;}
        public  decimal LineDiscountPercent {get;set;}
        public  decimal LineDiscountAmount {get;set;}
        public  decimal LineSchemePercent {get;set;}
        public  decimal LineSchemeAmount {get;set;}
        public  decimal SellinPriceOnLc {get;set;}
        public  decimal SellinPriceOnMrp {get;set;}
        public  decimal AddtionalCosts {get;set;}
        public  string Discription {get;set;}
        public  bool AgainstGRN {get;set;}
        public  int GRNId {get;set;}
        public  string GRNVno {get;set;}
        public  string BatchNumber {get;set;}
        /// <summary>
        /// ManufacturingDate and ExpiryDate are strings, so no date format, order between the two
        /// or validity is enforced.
        /// </summary>
        public  string ManufacturingDate {get;set;}
        public  string ExpiryDate {get;set;}
        public  int BatchId {get;set;}
        public  bool UtilisedFlag {get;set;}
        public  bool IsReverseCharge {get;set;}
        public  bool PartialSupply {get;set;}
        public  int PurchaseOrderId {get;set;}
        public  string AddlDiscription {get;set;}
        public  int PurchaseOrderItemUID {get;set;}
        public  int GRNItemDetailUID {get;set;}
    }
}
