/*
 * Declares the e-way bill request and reply shapes. EWayBill_InvoiceMasterDet carries the parties,
 * the transport, the tax totals and one EWB_ItemDetail per line. The reply is
 * EWayBillGetEWayBillResponseDeCryptType. Its number and dates go into UpdateEwbInfoSalesInvoice
 * or UpdateEwbInfoDeliveryNote, which differ only in their id member.
 */
using System.Collections.Generic;

namespace CyveZo
{
    /// <summary>
    /// A document as sent to HorizonGSTVAS for an e-way bill: who ships from where to whom, the
    /// transport, the tax values and the item lines.
    /// </summary>
    public class EWayBill_InvoiceMasterDet
    {
        public int TrnId { get; set; }
        public string userGstin { get; set; }
        public string supplyType { get; set; }
        /// <summary>
        /// Numeric, unlike supplyType and docType, which are text.
        /// </summary>
        public int subSupplyType { get; set; }
        public string docType { get; set; }
        public string docNo { get; set; }
        public string docDate { get; set; }
        public string fromGstin { get; set; }
        public string fromTrdName { get; set; }
        public string fromAddr1 { get; set; }
        public string fromAddr2 { get; set; }
        public string fromPlace { get; set; }
        /// <summary>
        /// Pin and state codes are ints here, so any text value has to be parsed before it is
        /// assigned.
        /// </summary>
        public int fromPincode { get; set; }
        public int fromStateCode { get; set; }
        public int actualFromStateCode { get; set; }
        public string toGstin { get; set; }
        public string toTrdname { get; set; }
        public string toAddr1 { get; set; }
        public string toAddr2 { get; set; }
        public string toPlace { get; set; }
        public int toPincode { get; set; }
        public int toStateCode { get; set; }
        public int actualToStateCode { get; set; }
        public int transType { get; set; }
        public int transMode { get; set; }
        public int transDistance { get; set; }
        public string transporterId { get; set; }
        public string transporterName { get; set; }
        public string transDocNo { get; set; }
        public string transDocDate { get; set; }
        public string vehicleNo { get; set; }
        public double totalValue { get; set; }
        public double cgstValue { get; set; }
        public double sgstValue { get; set; }
        public double igstValue { get; set; }
        public double cessValue { get; set; }
        public double totInvValue { get; set; }
        /// <summary>
        /// An int, while itemStruct.HSNCode is text, so an HSN with non-digit characters cannot be
        /// carried; each line's hsnCode is an int in the same way.
        /// </summary>
        public int mainHsnCode { get; set; }
        /// <summary>
        /// Starts as an empty list, so lines can be added without creating it first.
        /// </summary>
        public List<EWB_ItemDetail> itemList { get; set; } = new List<EWB_ItemDetail>();
    }

    public class EWB_ItemDetail
    {
        public int itemNo { get; set; }
        public string productName { get; set; }
        public string productDesc { get; set; }
        public int hsnCode { get; set; }
        public double quantity { get; set; }
        public string qtyUnit { get; set; }
        public double taxableAmount { get; set; }
        public double cgstRate { get; set; }
        public double sgstRate { get; set; }
        public double igstRate { get; set; }
        public double cessRate { get; set; }
    }

    /// <summary>
    /// The portal's answer to an e-way bill request; ewayBillNo is 0 when none was made, and
    /// error.errorCodes says why.
    /// </summary>
    public class EWayBillGetEWayBillResponseDeCryptType
    {
        public long ewayBillNo { get; set; }
        public string ewayBillDate { get; set; } = string.Empty;
        public string validUpto { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to an empty EWayBillError, so error.errorCodes can be read even when a reply
        /// carries no error object.
        /// </summary>
        public EWayBillError error { get; set; } = new EWayBillError();
    }

    public class EWayBillError
    {
        public string errorCodes { get; set; } = string.Empty;
    }

    /// <summary>
    /// Carries the e-way bill number as a long, matching ewayBillNo in the reply, with the dates
    /// kept as the text the reply gives.
    /// </summary>
    public class UpdateEwbInfoSalesInvoice
    {
        public int SalesId { get; set; }
        public long EwayBillNo { get; set; }
        public string EwayBillDate { get; set; }
        public string EwbValidUpto { get; set; }
    }

    public class UpdateEwbInfoDeliveryNote
    {
        public int DeliveryNoteId { get; set; }
        public long EwayBillNo { get; set; }
        public string EwayBillDate { get; set; }
        public string EwbValidUpto { get; set; }
    }
}
