/*
 * Holds one ledger record as auto-properties without behaviour, so every check and derived value
 * lives outside this class. Unset strings are null, numbers zero and flags false.
 */
namespace CyveZo
{
    public class GetMastDataForViewEditType_Ledger
    {
        
        /// <summary>
        /// ledgerId is a long that starts with a lower-case letter. SurchargeParentLedger below is
        /// also a long, matching it in width.
        /// </summary>
        public long ledgerId { get; set; }
        
        public string LedgerCode { get; set; }
        
        public string LedgerName { get; set; }
        
        public int AccountHeadId { get; set; }
        
        public string AccountHeadName { get; set; }
        
        public string ListName { get; set; }
        
        public bool ShowInTransactionVouchers { get; set; }
        
        public bool ShowInPurchaseVch { get; set; }
        
        public bool ShowInSalesVch { get; set; }
        
        public bool ShowInCreditNoteVch { get; set; }
        
        public bool IsSurcharge { get; set; }
        
        /// <summary>
        /// SurchargeParentLedger and SurchargeParentLedgerName are separate properties, so setting
        /// the id does not fill in the name.
        /// </summary>
        public long SurchargeParentLedger { get; set; }
        
        public decimal SurchargePercent { get; set; }
        
        public bool ShowInDebitNoteVch { get; set; }
        
        public string DebitOrCredit { get; set; }
        
        public decimal OpeningBalance { get; set; }
        
        public string SurchargeParentLedgerName { get; set; }
        
        public string GSTIN { get; set; }
        
        public bool IsGSTRegistered { get; set; }
        
        public bool IsInterState { get; set; }
        
        public string BankName { get; set; }
        
        public int BankingRegId { get; set; }
        
        public int StateId { get; set; }
        
        /// <summary>
        /// IsGSTRegistered1 is a separate property from IsGSTRegistered above. The two can hold
        /// different values, and neither is set from the other.
        /// </summary>
        public bool IsGSTRegistered1 { get; set; }
        
        public string StateName { get; set; }
        
        public bool TransationFlg { get; set; }
        
        public bool IsActive { get; set; }
        
        public string ConnectedBankingAccNo { get; set; }
        
        public int ConsoleId { get; set; }
        
        public int ServerId { get; set; }
        
        public int GodownId { get; set; }
        
        public string GodownName { get; set; }
    }
}
