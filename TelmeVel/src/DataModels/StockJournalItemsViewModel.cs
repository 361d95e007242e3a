namespace TelmeVel.DataModels
{
    /// <summary>
    /// One item line of a stock journal (stock transfer): no tax, so its line total is its item
    /// total at the input rate.
    /// </summary>
    public class StockJournalItemsViewModel : VoucherItemViewModel<ItemTaxConfiguration>
    {
        public double SelRate { get; set; }
        public bool IsSubtract { get; set; }
        public string BatchNumber { get; set; } = string.Empty;
        public string ManufacturingDate { get; set; } = string.Empty;
        public string ExpiryDate { get; set; } = string.Empty;
    }
}
