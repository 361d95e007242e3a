namespace CyveZo {
    /// <summary>
    /// GetVoucherNo procedure retun type.
    /// </summary>
    public class GetVoucherNoType {
        /// <summary>
        /// IsManual is held as a separate flag beside Vno.
        /// </summary>
        public bool IsManual { get; set; }
        public int Vno { get; set; }
        public string FormType { get; set; }
    }
}
