namespace CyveZo {
    /// <summary>
    /// GetUserSplRights procedure retun type.
    /// </summary>
    public class GetUserSplRightsType {
        public string Parameter { get; set; }
        /// <summary>
        /// ParaVal is the on or off value for the named Parameter.
        /// </summary>
        public bool ParaVal { get; set; }
    }
}
