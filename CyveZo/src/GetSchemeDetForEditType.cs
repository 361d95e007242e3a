/*
 * Holds one scheme line for editing: eligibility bounds by amount and by quantity, a discount by
 * percent, amount or amount per unit, and a free item. OnQty and ApplySchemeInMultiples are plain
 * booleans, and no member checks that the Min values do not exceed the Max ones.
 */
namespace CyveZo {
    /// <summary>
    /// GetSchemeDetForEdit procedure retun type.
    /// </summary>
    public class GetSchemeDetForEditType {
        public int ItemId { get; set; }
        public decimal Mrp { get; set; }
        public int CustCat { get; set; }
        public decimal MinEligAmt { get; set; }
        public decimal MaxEligAmt { get; set; }
        public decimal MinEligQty { get; set; }
        public decimal MaxEligQty { get; set; }
        public bool OnQty { get; set; }
        public decimal DiscPer { get; set; }
        public decimal DiscAmt { get; set; }
        public decimal DiscAmtPerUnit { get; set; }
        /// <summary>
        /// FreeQty is an int while the eligibility quantities are decimal, so a fractional free
        /// quantity cannot be held.
        /// </summary>
        public int FreeQty { get; set; }
        public bool ApplySchemeInMultiples { get; set; }
        public decimal SchAmtBudget { get; set; }
        public decimal SchQtyBudget { get; set; }
        public int FreeProdId { get; set; }
        public string ItemName { get; set; }
        public string FreeItem { get; set; }
    }
}
