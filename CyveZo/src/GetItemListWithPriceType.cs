/*
 * Plain data row describing an item with a price: identity and code, MRP, stock balance, selling
 * rate, tax and unit, margins, packing counts, handling flags and last purchase and sale rates.
 */
namespace CyveZo
{
    public class GetItemListWithPriceType
    {
        public string ItemName { get; set; }
        public decimal Mrp { get; set; }
        public decimal StockBalance { get; set; }
        public decimal SelRate { get; set; }
        public long ItemId { get; set; }
        public string ListName { get; set; }
        public string Itemcode { get; set; }
        public int TaxConfId { get; set; }
        public int UnitId { get; set; }
        public string Discription { get; set; }
        public decimal SalesMargin { get; set; }
        public decimal MarginOnMrp { get; set; }
        public int OuterPerCase { get; set; }
        public int NosPerOuter { get; set; }
        public bool MaintainBatch { get; set; }
        public bool MaintainPartNo { get; set; }
        public bool MrpTax { get; set; }
        /// <summary>
        /// This type spells the inclusive-of-tax flag MrpIncTax where the credit and debit note
        /// rows use MrpInclOfTax, and its unit id is UnitId rather than ItemBaseUnitId.
        /// </summary>
        public bool MrpIncTax { get; set; }
        public string UnitName { get; set; }
        public bool TaxableInclusiveOfScheme { get; set; }
        public string LastPInputUnit { get; set; }
        public decimal LastPInputRate { get; set; }
        public decimal LastSInputRate { get; set; }
        public string LastPInputUnit1 { get; set; }
        public bool AllowDecimal { get; set; }
        public decimal CQty { get; set; }
        public bool IsService { get; set; }
    }


}
