namespace CyveZo {
    /// <summary>
    /// GetUserSplRightsForEdit procedure retun type.
    /// </summary>
    public class GetUserSplRightsForEditType {
        /// <summary>
        /// Id together with UserId identifies one special right for one user.
        /// </summary>
        public int Id { get; set; }
        public string Discription { get; set; }
        public bool ParaVal { get; set; }
        public int UserId { get; set; }
    }
}
