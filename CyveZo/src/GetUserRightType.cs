namespace CyveZo {
    /// <summary>
    /// GetUserRight procedure retun type.
    /// </summary>
    public class GetUserRightType {
        /// <summary>
        /// Each row holds one right as text.
        /// </summary>
        public string UserRight { get; set; }
    }
}
