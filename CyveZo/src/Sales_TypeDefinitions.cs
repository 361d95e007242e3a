/*
 * Data shapes for viewing or editing a credit note: a master record with header, party, tax and
 * e-invoice fields, item lines, account lines, and a separate item shape with stock balance, cost
 * and last purchase and sale rates. The types hold no references to one another and contain no
 * logic. Unset members keep their defaults: null strings, zero numbers, false flags and
 * DateTime.MinValue dates. The one exception is IsTaxable on the item line, which starts true.
 */
using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CyveZo
{
    #region GetMastDataForViewEditType_CreditNoteMaster

    public class GetMastDataForViewEditType_CreditNoteMaster
    {
        public long CreditNoteId { get; set; }
        public string Series { get; set; }
        public int Vno { get; set; }
        public int FinYear { get; set; }
        /// <summary>
        /// BillDate is a DateTime, unlike the string dates in the list rows; if it is never set, it
        /// reads as DateTime.MinValue.
        /// </summary>
        public DateTime BillDate { get; set; }
        public int LedgerId { get; set; }
        /// <summary>
        /// AgnstSeries, AgnstVno and AgnstFinYear form the same series, number and year triple as
        /// Series, Vno and FinYear.
        /// </summary>
        public string AgnstSeries { get; set; }

        public int AgnstVno { get; set; }

        public int AgnstFinYear { get; set; }

        public bool IsVatOnMrp { get; set; }

        public string Narration { get; set; }
        public string LedgerName { get; set; }

        public string GodownName { get; set; }
        public int GodownId { get; set; }
        public bool AutoRoundOff { get; set; }
        public string SalesMan { get; set; }
        public string Delivery { get; set; }

        public bool UseAdditionalInfoOnBill { get; set; }

        public int BillingAddressId { get; set; }

        public int SalesmanId { get; set; }

        public int DeliverymanId { get; set; }

        public bool IsOnAcc { get; set; }

        public bool IsDebitNoteReceivedFromSup { get; set; }

        /// <summary>
        /// SupDebitNoteDate is non-nullable, so it still holds a value, DateTime.MinValue if unset,
        /// when IsDebitNoteReceivedFromSup is false.
        /// </summary>
        public DateTime SupDebitNoteDate { get; set; }

        public string SupDebitNoteNo { get; set; }  
        

        public bool IsPreGST { get; set; }

        public bool IsTaxRefundable { get; set; }

        public int SalesId { get; set; }

        public string SalesInvoiceDescription { get; set; }

        public int CreditNoteIssueReasonId { get; set; }

        public decimal RoundOff { get; set; }

        public bool IsCanceled { get; set; }

        /// <summary>
        /// AckNo is a long, while AckDt, IRN, SignedInvoice and SignedQRCode stay as text and are
        /// not parsed here.
        /// </summary>
        public bool EInvoiceGeneratedState { get; set; }
        public string AckDt { get; set; }
        public string IRN { get; set; }
        public string SignedInvoice { get; set; }
        public string SignedQRCode { get; set; }
        public long AckNo { get; set; }
       
    }
    #endregion GetMastDataForViewEditType_CreditNoteMaster

    #region GetMastDataForViewEditType_CreditNoteItemChild

    public class GetMastDataForViewEditType_CreditNoteItemChild
    {
        public int Slno { get; set; }
        public int ItemId { get; set; }
        public string ItemName { get; set; }

        public decimal MRP { get; set; }
        public int ItemBaseUnitId { get; set; }

        public string ItemBaseUnitName { get; set; }

        public string Unit  { get; set; }
        public int ItemTaxConfId { get; set; }

        public decimal SalesMargin { get; set; }
        public decimal MarginOnMrp { get; set; }
        public int OuterPerCase { get; set; }
        public int NosPerOuter { get; set; }
        public bool MaintainBatch { get; set; }
        public bool MaintainPartNo { get; set; }
        public bool MrpTax { get; set; }
        public bool MrpInclOfTax { get; set; }
        /// <summary>
        /// BillSeries, BillVno and BillFinYear repeat the master's series, number and year triple
        /// for each item line.
        /// </summary>
        public string BillSeries { get; set; }
        public int BillVno { get; set; }
        public int BillFinYear { get; set; }
        public decimal BillMrp { get; set; }
        public decimal BillQty { get; set; }
        public decimal BillRate { get; set; }
        public bool TaxableInclusiveOfScheme { get; set; }
        /// <summary>
        /// FreeQty, RplQty and Qty are decimals, so fractional quantities can be stored.
        /// </summary>
        public decimal FreeQty { get; set; }
        public decimal RplQty { get; set; }
        public decimal Qty { get; set; }
        public decimal InputRate { get; set; }
        public decimal LineDiscountPercent { get; set; }
        public decimal LineDiscountAmount { get; set; }
        public decimal LineSchemePercent { get; set; }
        public decimal LineSchemeAmount { get; set; }
        public int PriceListId { get; set; }
        public int SchemeId { get; set; }
        public DateTime BillDate { get; set; }
        public decimal BillSchTot { get; set; }
        public bool IsDamaged { get; set; }
        public bool IsAffectInventory { get; set; }
        /// <summary>
        /// This is the only initializer in the file. A new line starts taxable and stays so until
        /// cleared, while every other flag starts false.
        /// </summary>
        public bool IsTaxable { get; set; } = true;
        public int BatchId { get; set; }
    }
    #endregion GetMastDataForViewEditType_CreditNoteItemChild

    #region GetMastDataForViewEditType_CreditNoteAccChild

    public class GetMastDataForViewEditType_CreditNoteAccChild
    {
        public int SlNo { get; set; }
        public int LedgerId { get; set; }
        public string LedgerName { get; set; }
        public decimal Amount { get; set; }
        /// <summary>
        /// Amount, ValueConverter and FinalAmount are stored as set; nothing in this class derives
        /// FinalAmount from the other two.
        /// </summary>
        public decimal ValueConverter { get; set; }
        public decimal FinalAmount { get; set; }
        public bool AcGridDat { get; set; }

        public bool IsSurcharge { get; set; }
        /// <summary>
        /// The class does not tie SurchargeParentLedger or SurchargePercent to IsSurcharge, so they
        /// may hold values when it is false.
        /// </summary>
        public int SurchargeParentLedger { get; set; }
        public decimal SurchargePercent { get; set; }
    }

    #endregion GetMastDataForViewEditType_CreditNoteAccChild

    #region GetMastDataForViewEditType_GetStockJournalItemsFromPhysicalStkAdj

    /// <summary>
    /// Item row with stock balance, cost, selling rates and the last purchase and sale input rates
    /// and units. Here ItemId is a long, while the credit note item line uses int.
    /// </summary>
    public class GetMastDataForViewEditType_GetStockJournalItemsFromPhysicalStkAdj
    {
        public string ItemName { get; set; }
        public decimal Mrp { get; set; }
        public decimal StockBalance { get; set; }
        public long ItemId { get; set; }
        public string ListName { get; set; }
        public string Itemcode { get; set; }
        public int TaxConfId { get; set; }
        public int UnitId { get; set; }
        public decimal SalesMargin { get; set; }
        public decimal MarginOnMrp { get; set; }
        public int OuterPerCase { get; set; }
        public int NosPerOuter { get; set; }
        public bool MaintainBatch { get; set; }
        public bool MaintainPartNo { get; set; }
        public bool MrpTax { get; set; }
        public bool MrpIncTax { get; set; }
        public string UnitName { get; set; }
        public bool TaxableInclusiveOfScheme { get; set; }
        public string LastPInputUnit { get; set; }
        public decimal LastPInputRate { get; set; }
        public decimal LastSInputRate { get; set; }
        public string LastSInputUnit { get; set; }
        public decimal SelRate { get; set; }
        public decimal DefaultSelRate { get; set; }
        /// <summary>
        /// AllowDecimal sits beside a decimal Qty, and nothing here rejects a fractional quantity
        /// when the flag is false.
        /// </summary>
        public bool AllowDecimal { get; set; }
        public decimal Cost { get; set; }
        public decimal Qty { get; set; }
    }

    #endregion GetMastDataForViewEditType_GetStockJournalItemsFromPhysicalStkAdj
}
