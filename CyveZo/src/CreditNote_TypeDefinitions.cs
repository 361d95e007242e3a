/*
 * Two flat property containers for credit notes: a wide row for a searchable credit note list with
 * names, amounts and totals, and a short summary row for credit note history. Neither type has
 * logic. Every member is an auto-property, so unset strings stay null and unset numbers stay zero.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CyveZo
{
    #region GetCreditNoteSearchListType

    public class GetCreditNoteSearchListType
    {
        public string VchNo { get; set; }

        /// <summary>
        /// EntryDate is text, not a DateTime, so its format and any parsing are decided by whatever
        /// fills or reads this row.
        /// </summary>
        public string EntryDate { get; set; }

        public string LedgerName { get; set; }
        public string Add1 { get; set; }

        public string GodownName { get; set; }

        public string OrderNo { get; set; }

        public decimal CreditNoteAccountVal { get; set; }

        public decimal TaxTotal { get; set; }

        public decimal LineDiscountTotalAmt { get; set; }

        public decimal LineSchemeTotalAmt { get; set; }

        public decimal GrandTotal { get; set; }
        public string Narration { get; set; }

        public string ListName { get; set; }

        public string GodownListName { get; set; }

        public string Code { get; set; }

        /// <summary>
        /// CreditNoteId is the only integer member; every amount above is a decimal.
        /// </summary>
        public long CreditNoteId { get; set; }

        public string SalesMan { get; set; }

        public string DeliveryMan { get; set; }

        public string ItemName { get; set; }

        public string ItemListName { get; set; }
    }
    #endregion GetCreditNoteSearchListType

    #region GetCreditNoteHistory

    public class CreditNoteHistorySummaryType
    {
        public string VchNo { get; set; }

        /// <summary>
        /// BillDate is plain text here as well, like EntryDate in the search row.
        /// </summary>
        public string BillDate { get; set; }

        public string LedgerName { get; set; }

        public string Add1 { get; set; }

        public decimal GrandTotal { get; set; }
        public long CreditNoteId { get; set; }
    }

    #endregion
}
