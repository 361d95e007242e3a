/*
 * Holds an account line as auto-properties. FinalAmount is stored as given and is never computed
 * here from Amount and ValueConverter.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_PurchaseAccChild
    {
        
        public int SlNo { get; set; }
        
        /// <summary>
        /// LedgerId is an int here, while the ledger class uses a long, so copying an id from it
        /// needs an explicit cast.
        /// </summary>
        public int LedgerId { get; set; }
        
        public string LedgerName { get; set; }

        public decimal Amount { get; set; }
        
        public decimal ValueConverter { get; set; }
        
        public decimal FinalAmount { get; set; }
        
        public bool AcGridDat { get; set; }
        
        public bool IsSurcharge { get; set; }
        
        public int SurchargeParentLedger { get; set; }
        
        public decimal SurchargePercent { get; set; }
    }
}
