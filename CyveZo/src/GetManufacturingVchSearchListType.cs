/*
 * Holds one manufacturing voucher search row: voucher number, entry date text, godown names, the
 * long voucher id, list names and item name.
 */
namespace CyveZo
{
    public class GetManufacturingVchSearchListType
    {
        public string VchNo { get; set; } = default!;
        public string EntryDate { get; set; } = default!;
        public string SourceGodown { get; set; } = default!;
        public string DestinationGodown { get; set; } = default!;
        public long ManufacturingVchId { get; set; } = default!;
        public string SourceListName { get; set; } = default!;
        /// <summary>
        /// DestinationGodown1 is a separate property from DestinationGodown, and nothing keeps the
        /// two equal.
        /// </summary>
        public string DestinationGodown1 { get; set; } = default!;
        public string ItemName { get; set; } = default!;
        public string ItemListName { get; set; } = default!;
    }
}
