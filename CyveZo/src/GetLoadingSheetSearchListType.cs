/*
 * Carries one loading sheet search result: numeric id, loading date as text, sheet name, a
 * delivered flag and DelManId.
 */
namespace CyveZo
{
    public class GetLoadingSheetSearchListType
    {
        public int LoadingSheetId { get; set; } = default!;
        public string LoadingDate { get; set; } = default!;
        public string LoadingSheetName { get; set; } = default!;
        public bool IsDelivered { get; set; } = default!;
        public int DelManId { get; set; } = default!;
    }
}
