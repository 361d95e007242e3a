/*
 * Carries one price list's terms together with an item's MRP and selling rate, as plain properties
 * with no behaviour.
 */
namespace TelmeVel.DataModels
{
    /// <summary>
    /// An item's rate in one price list.
    /// </summary>
    public class PriceList
    {
        public int PriceListId { get; set; }
        public string PriceListName { get; set; }
        public bool IsIncr { get; set; }
        public double IncDcrPercent { get; set; }
        public double DiscountPercent { get; set; }
        public double DiscountAmount { get; set; }
        public double Mrp { get; set; }
        public double SelRate { get; set; }
    }
}
