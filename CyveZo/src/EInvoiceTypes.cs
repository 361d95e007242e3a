/*
 * Declares the e-invoice request and reply shapes. EInvoice_InvoiceMasterDet groups the document
 * header, four party blocks and the transport, and holds one EInvoice_InvoiceItemDet per line. The
 * IRP reply comes back as EInvoiceGetIRNResponseDeCryptType. Its five values are then paired with
 * a document id in one of three update records, one each for sales bills, credit notes and debit
 * notes, which differ only in the name of that id. The credit and debit note header types add
 * nothing to the sales invoice header they derive from.
 */
using System.Collections.Generic;

namespace CyveZo
{
    /// <summary>
    /// An invoice (or credit/debit note) as sent to HorizonGSTVAS to get its IRN, or to get an
    /// e-way bill from an IRN: the document, its seller, buyer, dispatch and ship-to parties, the
    /// transport and the item lines.
    /// </summary>
    public class EInvoice_InvoiceMasterDet
    {
        public int DocUid { get; set; }
        public string SupTyp { get; set; }
        public string Typ { get; set; }
        public string No { get; set; }
        public string Dt { get; set; }
        public string InvNo { get; set; }
        public string InvDt { get; set; }
        public string IrnNo { get; set; }
        /// <summary>
        /// A whole number, so no fractional distance can be carried.
        /// </summary>
        public int Distance { get; set; }
        public double InvoiceValue { get; set; }
        public double Discount { get; set; }
        public double OtherCharges { get; set; }

        public string SellerGstin { get; set; }
        public string SellerLglNm { get; set; }
        public string SellerTrdNm { get; set; }
        public string SellerPos { get; set; }
        public string SellerAddr1 { get; set; }
        public string SellerAddr2 { get; set; }
        public string SellerLoc { get; set; }
        /// <summary>
        /// Pin codes are ints in every party block, while Company.PinCode is text, so filling them
        /// from the company needs a parse.
        /// </summary>
        public int SellerPin { get; set; }
        public string SellerStcd { get; set; }
        public string SellerPh { get; set; }
        public string SellerEm { get; set; }

        public string BuyerGstin { get; set; }
        public string BuyerLglNm { get; set; }
        public string BuyerTrdNm { get; set; }
        public string BuyerPos { get; set; }
        public string BuyerAddr1 { get; set; }
        public string BuyerAddr2 { get; set; }
        public string BuyerLoc { get; set; }
        public int BuyerPin { get; set; }
        public string BuyerStcd { get; set; }
        public string BuyerPh { get; set; }
        public string BuyerEm { get; set; }

        public string DispNm { get; set; }
        public string DispAddr1 { get; set; }
        public string DispAddr2 { get; set; }
        public string DispLoc { get; set; }
        public int DispPin { get; set; }
        public string DispStcd { get; set; }

        public string ShipGstin { get; set; }
        public string ShipLglNm { get; set; }
        public string ShipTrdNm { get; set; }
        public string ShipPos { get; set; }
        public string ShipAddr1 { get; set; }
        public string ShipAddr2 { get; set; }
        public string ShipLoc { get; set; }
        public int ShipPin { get; set; }
        public string ShipStcd { get; set; }
        public string ShipPh { get; set; }
        public string ShipEm { get; set; }

        public string TransId { get; set; }
        public string TransName { get; set; }
        public string TransMode { get; set; }
        public string TransDocNo { get; set; }
        public string TransDocDt { get; set; }
        public string VehNo { get; set; }

        /// <summary>
        /// Starts as an empty list, so lines can be added straight away and a master with no lines
        /// serialises an empty array, not null.
        /// </summary>
        public List<EInvoice_InvoiceItemDet> ItemDetails { get; set; } = new List<EInvoice_InvoiceItemDet>();
    }

    /// <summary>
    /// One invoice line; SlNo orders the lines within ItemDetails.
    /// </summary>
    public class EInvoice_InvoiceItemDet
    {
        public int SlNo { get; set; }
        public string PrdDesc { get; set; }
        /// <summary>
        /// A string rather than a bool, so the caller chooses the exact text that is sent.
        /// </summary>
        public string IsServc { get; set; }
        public string HsnCd { get; set; }
        public double Qty { get; set; }
        public double FreeQty { get; set; }
        public string Unit { get; set; }
        public double UnitPrice { get; set; }
        public double TotAmt { get; set; }
        public double Discount { get; set; }
        public double PreTaxVal { get; set; }
        public double AssAmt { get; set; }
        public double GstRt { get; set; }
        public double IgstAmt { get; set; }
        public double CgstAmt { get; set; }
        public double SgstAmt { get; set; }
        public double CesRt { get; set; }
        public double CesAmt { get; set; }
        public string Nm { get; set; }
        public string ExpDt { get; set; }
        public string WrDt { get; set; }
    }

    /// <summary>
    /// The IRP's answer to an e-invoice: the IRN, its acknowledgement and the signed invoice and
    /// QR code.
    /// </summary>
    public class EInvoiceGetIRNResponseDeCryptType
    {
        /// <summary>
        /// Each member defaults to empty, so a value the reply leaves out reads as an empty string
        /// rather than null.
        /// </summary>
        public string Irn { get; set; } = string.Empty;
        public string AckNo { get; set; } = string.Empty;
        public string AckDt { get; set; } = string.Empty;
        public string SignedInvoice { get; set; } = string.Empty;
        public string SignedQRCode { get; set; } = string.Empty;
    }

    /// <summary>
    /// Pairs the IRP reply's acknowledgement, IRN, signed invoice and QR code with the sales bill
    /// id; the credit and debit note records below hold the same five values.
    /// </summary>
    public class UpdateEInvoiceInfoSalesInvoice
    {
        public int SalesId { get; set; }
        public string AckNo { get; set; }
        public string AckDt { get; set; }
        public string IRN { get; set; }
        public string SignedInvoice { get; set; }
        public string SignedQRCode { get; set; }
    }

    public class UpdateEInvoiceInfoCreditNote
    {
        public int CreditNoteId { get; set; }
        public string AckNo { get; set; }
        public string AckDt { get; set; }
        public string IRN { get; set; }
        public string SignedInvoice { get; set; }
        public string SignedQRCode { get; set; }
    }

    public class UpdateEInvoiceInfoDebitNote
    {
        public int DebitNoteId { get; set; }
        public string AckNo { get; set; }
        public string AckDt { get; set; }
        public string IRN { get; set; }
        public string SignedInvoice { get; set; }
        public string SignedQRCode { get; set; }
    }

    /// <summary>
    /// The e-invoice headers of credit and debit notes have the sales invoice header's columns.
    /// </summary>
    public class EInvoiceGetCreditNoteHeaderType : EInvoiceGetSalesInvoiceHeaderType { }
    /// <summary>
    /// Declares nothing of its own, so it serialises and reads exactly as the sales invoice header
    /// does.
    /// </summary>
    public class EInvoiceGetDebitNoteHeaderType : EInvoiceGetSalesInvoiceHeaderType { }
}
