/*
 * One opening-stock batch row for bulk editing, with the same members as GetItemOpeningStockType
 * plus ItemId.
 */
namespace CyveZo
{
    public class GetItemOpeningStockBulkEditType
    {
        public decimal Mrp { get; set; }
        public decimal Qty { get; set; }
        public string BatchName { get; set; }
        public string ManufacturingDate { get; set; }
        public string ExpiryDate { get; set; }
        public bool UtilisedFlag { get; set; }
        /// <summary>
        /// Godown is an int id and GodownName its display string; ManufacturingDate and ExpiryDate
        /// are strings.
        /// </summary>
        public int Godown { get; set; }
        public decimal LandingCost { get; set; }
        public decimal SelRate { get; set; }
        public string GodownName { get; set; }
        public int BatchId { get; set; }
        public int ItemId { get; set; }
        public bool IsFree { get; set; }
    }


}
