namespace CyveZo {
    /// <summary>
    /// GetUnloadingStatement procedure retun type.
    /// </summary>
    public class GetUnloadingStatementType {
        public string ItemName { get; set; }
        public decimal Mrp { get; set; }
        /// <summary>
        /// Quantity is decimal, so fractional quantities are kept.
        /// </summary>
        public decimal Quantity { get; set; }
    }
}
