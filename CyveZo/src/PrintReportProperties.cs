/*
 * Declares the bodies of two PDF report requests. Each one holds the whole Company as BusinessInfo
 * next to a date range and the filters that report takes.
 */
using System;

namespace CyveZo
{
    /// <summary>
    /// Body of PrintManagement/PrintStockReport_GetReportPdf.
    /// </summary>
    public class PrintStockReportProperties
    {
        /// <summary>
        /// Has no default, so it stays null unless the caller assigns a Company.
        /// </summary>
        public Company BusinessInfo { get; set; }
        public DateTime RptFromDate { get; set; }
        public DateTime RptToDate { get; set; }
        /// <summary>
        /// Plain ints with no default, so each filter is sent as zero unless it is set.
        /// </summary>
        public int GodownId { get; set; }
        public int ItemId { get; set; }
        public bool HideZeroStockItems { get; set; }
    }

    /// <summary>
    /// Body of PrintManagement/PrintLedgerStatement_GetReportPdf.
    /// </summary>
    public class PrintLedgerStatementProperties
    {
        public Company BusinessInfo { get; set; }
        public DateTime RptFromDate { get; set; }
        public DateTime RptToDate { get; set; }
        public int LedgerId { get; set; }
    }
}
