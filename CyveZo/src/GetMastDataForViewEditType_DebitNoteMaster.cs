/*
 * Holds the header of one debit note as plain settable properties with no logic. It carries the
 * Series, Vno and FinYear found on every master class here, beside an int LedgerId and an int
 * BillingAddressId of the same type as Id in BillingAddress.
 */
using System;

namespace CyveZo
{
    public class GetMastDataForViewEditType_DebitNoteMaster
    {
        public long DebitNoteId { get; set; }
        public string Series { get; set; }
        public int Vno { get; set; }
        public int FinYear { get; set; }
        public DateTime BillDate { get; set; }
        public int LedgerId { get; set; }
        public string AgnstSeries { get; set; }
        public int AgnstVno { get; set; }
        public int AgnstFinYear { get; set; }
        public bool IsVatOnMrp { get; set; }
        public string Narration { get; set; }
        public string LedgerName { get; set; }
        public string GodownName { get; set; }
        public int GodownId { get; set; }
        public bool AutoRoundOff { get; set; }
        public bool UseAdditionalInfoOnBill { get; set; }
        public int BillingAddressId { get; set; }
        public bool IsCreditNoteReceivedFromSup { get; set; }
        /// <summary>
        /// SupCreditNoteDate is a non-nullable DateTime, so when it is never assigned it holds
        /// default(DateTime), not null.
        /// </summary>
        public DateTime SupCreditNoteDate { get; set; }
        public string SupCreditNoteNo { get; set; }
        public bool IsIssuedToCustomer { get; set; }
        public bool IsPreGST { get; set; }
        public bool IsTaxRefundable { get; set; }
        public int PurchaseId { get; set; }
        public string PurchaseInvoiceDescription { get; set; }
        public int CreditNoteIssueReasonId { get; set; }
        public decimal RoundOff { get; set; }
        public bool IsCanceled { get; set; }
        public bool EInvoiceGeneratedState { get; set; }
        /// <summary>
        /// AckDt is a string, not a DateTime, so it is kept exactly as assigned and nothing here
        /// parses it.
        /// </summary>
        public string AckDt { get; set; }
        public string IRN { get; set; }
        public string SignedInvoice { get; set; }
        public string SignedQRCode { get; set; }
        /// <summary>
        /// AckNo is a long, so it holds values beyond the int range.
        /// </summary>
        public long AckNo { get; set; }
    }
}
