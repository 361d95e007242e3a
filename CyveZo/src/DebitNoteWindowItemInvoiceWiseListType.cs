/*
 * Carries one item line for an invoice-wise debit-note list as a plain data object whose
 * auto-implemented properties default to null, zero or false.
 */
namespace CyveZo
{
    /// <summary>
    /// Its members match CreditNoteWindowItemInvoiceWiseListType except that SupInvNo stands where
    /// that type has Cost, so shared handling of both must account for that one field.
    /// </summary>
    public class DebitNoteWindowItemInvoiceWiseListType
    {

        public string ItemName { get; set; }
        public decimal MRP { get; set; }
        public decimal Qty { get; set; }
        public string InvNo { get; set; }
        public string BillDate { get; set; }
        /// <summary>
        /// ItemId is a long while the unit, tax and batch identifiers are int.
        /// </summary>
        public long ItemId { get; set; }
        public int ItemBaseUnitId { get; set; }
        public string ItemBaseUnitName { get; set; }
        public string Unit { get; set; }
        public int ItemTaxConfId { get; set; }
        public decimal SalesMargin { get; set; }
        public decimal MarginOnMrp { get; set; }
        public int OuterPerCase { get; set; }
        public int NosPerOuter { get; set; }
        public bool MaintainBatch { get; set; }
        public bool MaintainPartNo { get; set; }
        public bool MrpTax { get; set; }
        public bool MrpInclOfTax { get; set; }
        public decimal InputRate { get; set; }
        public decimal SchemeAmt { get; set; }
        public string Series { get; set; }
        public int Vno { get; set; }
        public int FinYear { get; set; }
        public string ListName { get; set; }
        public string Itemcode { get; set; }
        public int NoDays { get; set; }
        public bool AllowDecimal { get; set; }
        public string SupInvNo { get; set; }
        public int BatchId { get; set; }
        public string TransType { get; set; }
        public int TransactionItemDetailUID { get; set; }
    }


}
