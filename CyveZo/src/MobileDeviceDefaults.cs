namespace CyveZo
{
    /// <summary>
    /// What this device works with: its salesman, godown, voucher series and billing and printing
    /// modes. Kept locally in "&lt;DbName&gt;_AppDeviceDefaults.Config" by DeviceAppDefaultsManager.
    /// </summary>
    public class MobileDeviceDefaults
    {
        public int SalesManId { get; set; }
        public string SalesmanName { get; set; } = string.Empty;
        public int GodownId { get; set; }
        public string GodownName { get; set; } = string.Empty;
        public string BillSeries { get; set; } = string.Empty;
        public string SalesOrderSeries { get; set; } = string.Empty;
        public string ReceiptSeries { get; set; } = string.Empty;
        public string PaymentSeries { get; set; } = string.Empty;
        public string StockJournalSeries { get; set; } = string.Empty;
        public string CreditNoteSeries { get; set; } = string.Empty;
        public string DebitNoteSeries { get; set; } = string.Empty;
        public string DefaultBillingMode { get; set; } = string.Empty;
        public string DefaultPrintingMode { get; set; } = string.Empty;
    }
}
