/*
 * Holds one screen's rights for one user as four independent booleans. All four start false on a
 * new instance, and ScreenId and UserId are int.
 */
namespace CyveZo {
    /// <summary>
    /// GetUserRightsForEdit procedure retun type.
    /// </summary>
    public class GetUserRightsForEditType {
        public string Alias { get; set; }
        public bool ViewRight { get; set; }
        public bool AddRight { get; set; }
        public bool ModifyRight { get; set; }
        public bool SplRight { get; set; }
        public int ScreenId { get; set; }
        public int UserId { get; set; }
    }
}
