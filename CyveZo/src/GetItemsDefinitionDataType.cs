/*
 * Declares a mutable data class for one item's master settings: names, group and category, tax
 * configuration, unit and weight, pricing and margin figures, behaviour flags, packing counts,
 * recent rates and stock balances. It holds no logic, so every value is whatever the caller
 * assigns.
 */
namespace CyveZo
{
    /// <summary>
    /// Each string property is initialised with default!, which leaves it null at construction but
    /// silences nullable warnings. Code that reads a fresh instance must still handle null names
    /// and codes.
    /// </summary>
    public class GetItemsDefinitionDataType
    {
        public string Itemcode { get; set; } = default!;
        public string ItemName { get; set; } = default!;
        public string ShortName { get; set; } = default!;
        public string PrintName { get; set; } = default!;
        public string ThirdPartyName { get; set; } = default!;
        public string Discription { get; set; } = default!;
        public string ItemGroupName { get; set; } = default!;
        public string ItemCatName { get; set; } = default!;
        public string TaxConfName { get; set; } = default!;
        public string TaxGrpName { get; set; } = default!;
        /// <summary>
        /// Numeric and bool properties start at zero or false, because the null-forgiving operator
        /// has no effect on value types; an unset LastSupplierId reads as 0.
        /// </summary>
        public int LastSupplierId { get; set; } = default!;
        public string UnitName { get; set; } = default!;
        public decimal NetWeight { get; set; } = default!;
        public bool IsDrug { get; set; } = default!;
        public bool IsActive { get; set; } = default!;
        public bool IsBlocked { get; set; } = default!;
        public bool IsRawMaterial { get; set; } = default!;
        public decimal Mrp { get; set; } = default!;
        public decimal SalesMargin { get; set; } = default!;
        public decimal MarginOnMrp { get; set; } = default!;
        public decimal MinOrderQty { get; set; } = default!;
        public bool MrpTax { get; set; } = default!;
        public bool MrpIncTax { get; set; } = default!;
        public bool MaintainBatch { get; set; } = default!;
        public bool MaintainPartNo { get; set; } = default!;
        public bool IsSemiProcessed { get; set; } = default!;
        public bool IsFxdPriceList { get; set; } = default!;
        public bool IsService { get; set; } = default!;
        public bool UseEANForScanning { get; set; } = default!;
        public string EANCode { get; set; } = default!;
        public string HSNCode { get; set; } = default!;
        public bool IsNonGST { get; set; } = default!;
        public bool IsTaxExempt { get; set; } = default!;
        /// <summary>
        /// The order date is kept as a string, not a DateTime, so no format or validity is enforced
        /// here.
        /// </summary>
        public string ProvisionalAssesmentOrdDt { get; set; } = default!;
        public string ProvisionalAssesmentOrdNo { get; set; } = default!;
        public bool IsProvisionalAssesment { get; set; } = default!;
        public int OuterPerCase { get; set; } = default!;
        public int NosPerOuter { get; set; } = default!;
        public decimal LastPurchaseRate { get; set; } = default!;
        public decimal AvgLandingCost { get; set; } = default!;
        public decimal LastSellingRate { get; set; } = default!;
        /// <summary>
        /// The stock figures are independent fields; nothing in the class derives ClosingStock from
        /// OpeningStock or keeps the balances consistent.
        /// </summary>
        public decimal OpeningStock { get; set; } = default!;
        public decimal ClosingStock { get; set; } = default!;
        public decimal DamagedStockBalance { get; set; } = default!;
        public decimal FreeStockBalance { get; set; } = default!;
        public long TransId { get; set; } = default!;
    }
}
