/*
 * Holds item details as auto-properties. Most members start at null, zero or false, but a few
 * carry initial values, so a freshly built instance has them preset. No member is computed from
 * another, so MrpExclOfTax, Cost and TaxPer are stored as supplied.
 */
namespace CyveZo
{

    public class GetMastDataForViewEditType_SalesItemAdd 
    {
        public  string ItemName {get;set;}
        public  decimal Mrp {get;set;}
        public  decimal StockBalance {get;set;}
        public  long ItemId {get;set;}
        public  string ListName {get;set;}
        public  string Itemcode {get;set;}
        public  int TaxConfId {get;set;}
        public  int UnitId {get;set;}
        public  decimal SalesMargin {get;set;}
        public  decimal MarginOnMrp {get;set;}
        public  int OuterPerCase {get;set;}
        public  int NosPerOuter {get;set;}
        public  bool MaintainBatch {get;set;}
        public  bool MaintainPartNo {get;set;}
        public  bool MrpTax {get;set;}
        public  bool MrpIncTax {get;set;}
        public  string UnitName {get;set;}
        public  bool TaxableInclusiveOfScheme {get;set;}
        public  string LastPInputUnit {get;set;}
        public  decimal LastPInputRate {get;set;}
        public  decimal LastSInputRate {get;set;}
        public  string LastSInputUnit {get;set;}
        public  decimal SelRate {get;set;}
        /// <summary>
        /// SelRate and DefaultSelRate are independent, so changing SelRate leaves DefaultSelRate as
        /// it was.
        /// </summary>
        public  decimal DefaultSelRate {get;set;}
        public  decimal DiscountAmt {get;set;}
        public  decimal DiscountPer {get;set;}
        public  bool AllowDecimal {get;set;}
        public  decimal Cost {get;set;}
        public  decimal TaxPer {get;set;}
        public  decimal MrpExclOfTax {get;set;}
        public  string Discription {get;set;}
        public  decimal LastPurchaseRate {get;set;}
        /// <summary>
        /// TransType starts as an empty string rather than null, so string calls on a new instance
        /// do not throw a NullReferenceException.
        /// </summary>
        public string TransType { get; set; } = "";
        /// <summary>
        /// IsTaxable and IsAffectInventory start true, so code that creates an instance must set
        /// them to false explicitly wherever they should not hold.
        /// </summary>
        public bool IsTaxable { get; set; } = true;
        public bool IsAffectInventory { get; set; } = true;
        /// <summary>
        /// TransactionItemDetailUID
        /// </summary>
        public int  TransactionItemDetailUID { get; set; } = 0;
        /// <summary>
        /// IsService
        /// </summary>
        public bool IsService { get; set; } = false;
        /// <summary>
        /// IsDamaged
        /// </summary>
        public bool IsDamaged { get; set; } = false;
    }
}
