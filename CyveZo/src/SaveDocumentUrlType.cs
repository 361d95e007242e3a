/*
 * Pairs a document id and identifier with its URL. Both strings default to empty.
 */
namespace CyveZo
{
    public class SaveDocumentUrlType
    {
        public long DocumentId { get; set; }
        public string DocumentIdentifier { get; set; } = "";
        public string DocumentURL { get; set; } = "";
    }
}
