/*
 * Holds item details as auto-properties with no logic. Its members largely match the sales item
 * class, but the two types are unrelated, so data moves between them only by copying fields.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_PurchaseItemAdd 
    {
        public  string ItemName {get;set;}
        public  decimal Mrp {get;set;}
        public  decimal StockBalance {get;set;}
        /// <summary>
        /// ItemId is a long, while UnitId and TaxConfId are int. Each id is stored apart from its
        /// name, such as UnitName, and nothing keeps them in step.
        /// </summary>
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
        public  bool AllowDecimal {get;set;}
        public  bool IsRawMaterial {get;set;}
        public  string Discription {get;set;}
        public  decimal LastPurchaseRate {get;set;}

    }
}
