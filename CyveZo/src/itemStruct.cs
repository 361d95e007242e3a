/*
 * Declares the item master as a mutable struct. Assigning or passing it copies every member, so a
 * change made to a copy never reaches the original. A default instance has zero ids, false flags
 * and null text members, because a struct here gets no initialisers.
 */
namespace CyveZo
{
    /// <summary>
    /// Item master as posted to SaveData/SaveItemDetail. Properties, not fields, because the
    /// client serialises request bodies with System.Text.Json, which skips public fields.
    /// </summary>
    public struct itemStruct
    {
        /// <summary>
        /// The id members are ints that default to zero.
        /// </summary>
        public int ItemId { get; set; }
        public int ItemCatId { get; set; }
        public int ItemGroupId { get; set; }
        public int TaxGrpId { get; set; }
        public int TaxConfId { get; set; }
        public int UnitId { get; set; }
        public int OuterPerCase { get; set; }
        public int NosPerOuter { get; set; }
        public int ConsoleId { get; set; }
        public int ServerId { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Text members have no initialiser, so each is null until it is assigned, unlike Company's
        /// empty-string defaults.
        /// </summary>
        public string Itemcode { get; set; }
        public string ItemName { get; set; }
        public string ShortName { get; set; }
        public string PrintName { get; set; }
        public string ThirdPartyName { get; set; }
        public string ListName { get; set; }
        public string Discription { get; set; }
        public string EANCode { get; set; }
        public string HSNCode { get; set; }
        /// <summary>
        /// The order date is held as text, unlike the DateTime dates on other records.
        /// </summary>
        public string ProvisionalAssesmentOrdDt { get; set; }
        public string ProvisionalAssesmentOrdNo { get; set; }
        public string SaveMode { get; set; }
        public string MachineName { get; set; }
        /// <summary>
        /// Quantities and prices are doubles, so they carry binary floating-point rounding.
        /// </summary>
        public double NetWeight { get; set; }
        public double Mrp { get; set; }
        public double SalesMargin { get; set; }
        public double MarginOnMrp { get; set; }
        public double MinOrderQty { get; set; }
        public double MaximumStock { get; set; }
        /// <summary>
        /// The flags all default to false, so a freshly created item sets none of them.
        /// </summary>
        public bool IsDrug { get; set; }
        public bool IsActive { get; set; }
        public bool IsBlocked { get; set; }
        public bool IsRawMaterial { get; set; }
        public bool MrpTax { get; set; }
        public bool MrpIncTax { get; set; }
        public bool MaintainBatch { get; set; }
        public bool MaintainPartNo { get; set; }
        public bool IsSemiProcessed { get; set; }
        public bool IsFxdPriceList { get; set; }
        public bool IsService { get; set; }
        public bool UseEANForScanning { get; set; }
        public bool IsNonGST { get; set; }
        public bool IsTaxExempt { get; set; }
        public bool IsReverseCharge { get; set; }
        public bool IsProvisionalAssesment { get; set; }
        public bool UpdatePriceList { get; set; }
    }
}
