/*
 * Holds one item's data for a purchase entry list: stock, price and tax settings, packing counts,
 * flags, and the last purchase and sale input rates and units. Every member is a settable
 * auto-property with no logic, so any consistency between them is up to whoever fills the row.
 */
namespace CyveZo {
    /// <summary>
    /// PurchaseWindowItemList procedure retun type.
    /// Added new column : LastPInputRate,LastSInputRate,LastPInputUnit1
    /// </summary>
    public class PurchaseWindowItemListType {
        public string ItemName { get; set; }
        public decimal MRP { get; set; }
        public decimal StockBalance { get; set; }
        public long ItemId { get; set; }
        public string ListName { get; set; }
        public string Itemcode { get; set; }
        public int TaxConfId { get; set; }
        public int UnitId { get; set; }
        public decimal SalesMargin { get; set; }
        public decimal MarginOnMrp { get; set; }
        /// <summary>
        /// OuterPerCase and NosPerOuter are ints stored separately, and nothing here multiplies
        /// them into a per-case count.
        /// </summary>
        public int OuterPerCase { get; set; }
        public int NosPerOuter { get; set; }
        public bool MaintainBatch { get; set; }
        public bool MaintainPartNo { get; set; }
        public bool MrpTax { get; set; }
        public bool MrpIncTax { get; set; }
        public string UnitName { get; set; }
        public string Discription { get; set; }
        public string ItemCatName { get; set; }
        public bool TaxableInclusiveOfScheme { get; set; }
        /// <summary>
        /// LastPInputUnit and LastPInputUnit1 are separate strings, and nothing here keeps them in
        /// step with each other or with LastPInputRate.
        /// </summary>
        public string LastPInputUnit { get; set; }
        public decimal LastPInputRate { get; set; }
        public decimal LastSInputRate { get; set; }
        public string LastPInputUnit1 { get; set; }
        public bool AllowDecimal { get; set; }
        public string BillDate { get; set; }
        public string InvNo { get; set; }
        /// <summary>
        /// NoOfDays is a string, so any arithmetic on it needs parsing where it is read.
        /// </summary>
        public string NoOfDays { get; set; }
        public string TransType { get; set; }
        public int TransactionItemDetailUID { get; set; }
    }

}
