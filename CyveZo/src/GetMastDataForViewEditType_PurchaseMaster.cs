/*
 * Holds the header of a purchase as auto-properties without logic. RoundOff is stored as given and
 * is not derived from AutoRoundOff here.
 */
namespace CyveZo
{
    using System;

    public class GetMastDataForViewEditType_PurchaseMaster 
    {
        public  long PurchaseId {get;set;}
        public  string Series {get;set;}
        public  int Vno {get;set;}
        public  int FinYear {get;set;}
        /// <summary>
        /// BillDate and InvDate are DateTime values, so an instance that never sets them holds
        /// DateTime.MinValue.
        /// </summary>
        public  DateTime BillDate {get;set;}
        public  DateTime InvDate {get;set;}
        public  string SupInvNo {get;set;}
        public  int LedgerId {get;set;}
        public  string AgnstSeries {get;set;}
        public  int AgnstVno {get;set;}
        public  int AgnstFinYear {get;set;}
        public  bool IsVatOnMrp {get;set;}
        public  string Narration {get;set;}
        public  string LedgerName {get;set;}
        public  string GodownName {get;set;}
        public  int GodownId {get;set;}
        public  bool AutoRoundOff {get;set;}
        public  decimal RoundOff {get;set;}
        public  bool IsCanceled {get;set;}
    }
}
