/*
 * Holds one day book summary line with the date both as text in TrnDate and as a DateTime in
 * TrnDate1. Nothing keeps the two in step, and an unset TrnDate1 reads as DateTime.MinValue.
 */
using System;  
namespace CyveZo  
{  
    public class GetRptDayBookSumType  
    {  
        public string TrnDate { get; set; } = default!;  
        public DateTime TrnDate1 { get; set; } = default!;  
        public string LedgerName { get; set; } = default!;  
        public decimal DebitAmount { get; set; } = default!;  
        public decimal CreditAmount { get; set; } = default!;  
        public string Particular { get; set; } = default!;  
        public string ParentName { get; set; } = default!;
    }  
}
