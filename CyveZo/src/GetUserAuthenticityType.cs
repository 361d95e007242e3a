namespace CyveZo {
    /// <summary>
    /// GetUserAuthenticity procedure retun type.
    /// </summary>
    public class GetUserAuthenticityType {
        /// <summary>
        /// Only a single flag is returned. No user detail is carried.
        /// </summary>
        public bool Valid { get; set; }
    }
}
