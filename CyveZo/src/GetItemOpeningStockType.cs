/*
 * One opening-stock batch row for an item: MRP, quantity, batch name and string dates, godown id
 * and name, landing cost, selling rate and utilised and free flags.
 */
namespace CyveZo
{
    public class GetItemOpeningStockType
    {
        public decimal Mrp { get; set; }
        public decimal Qty { get; set; }
        public string BatchName { get; set; }
        public string ManufacturingDate { get; set; }
        public string ExpiryDate { get; set; }
        public bool UtilisedFlag { get; set; }
        public int Godown { get; set; }
        public decimal LandingCost { get; set; }
        public decimal SelRate { get; set; }
        public string GodownName { get; set; }
        public int BatchId { get; set; }
        public bool IsFree { get; set; }
    }


}
