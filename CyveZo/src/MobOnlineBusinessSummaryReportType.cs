/*
 * One row of a business summary report: a period start, a description, and the transaction count,
 * tax, taxable and total values for that period.
 */
using System;

namespace CyveZo;

public class MobOnlineBusinessSummaryReportType
{
    public int Slno { get; set; }
    public DateTime ReportPeriodStart { get; set; }
    public string ReportDiscription { get; set; }
    public int TransactionCount { get; set; }
    public decimal TaxValue { get; set; }
    public decimal TaxableValue { get; set; }
    public decimal TransactionTotal { get; set; }
}
