/*
 * Holds one ledger account for a search list: its id, names and account head, which voucher kinds
 * it is shown in, its surcharge settings, and an opening balance with a DebitOrCredit string.
 */
using System;


namespace CyveZo
{
    public class GetItemSearchListType_SearchLedger : IListname
    {

        public Int64 ledgerId { get; set; }

        public String LedgerName { get; set; }

        public String AccountHeadName { get; set; }

        public String ListName { get; set; }

        public Boolean ShowInTransactionVouchers { get; set; }

        public Boolean ShowInPurchaseVch { get; set; }

        public Boolean ShowInSalesVch { get; set; }

        public Boolean ShowInCreditNoteVch { get; set; }

        public Boolean IsSurcharge { get; set; }

        /// <summary>
        /// Points to another ledger by Int64 id, with SurchargeParentLedgerName carrying a name
        /// alongside. The two are set independently and nothing keeps them in step.
        /// </summary>
        public Int64 SurchargeParentLedger { get; set; }

        public Decimal SurchargePercent { get; set; }

        public Boolean ShowInDebitNoteVch { get; set; }

        public String DebitOrCredit { get; set; }

        public Decimal OpeningBalance { get; set; }

        public String SurchargeParentLedgerName { get; set; }

        public String Code { get; set; }
    }

}
