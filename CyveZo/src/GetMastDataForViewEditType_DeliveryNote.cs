/*
 * Holds the header of one delivery note for viewing or editing. It carries the series, number and
 * financial year; the party and godown; and the AgnstSeries/AgnstVno/AgnstFinYear reference. It
 * also holds salesman, deliveryman, route and price-list ids with their names, cash and card
 * fields, cancellation and purchase-order data, dispatch details, and the e-way bill and transport
 * fields. It is a flat property bag: names and ids sit side by side and nothing keeps them
 * consistent.
 */
using System;


namespace CyveZo
{
    public class GetMastDataForViewEditType_DeliveryNote
    {

        public Int64 DeliveryNoteId { get; set; }

        public String Series { get; set; }

        public Int32 Vno { get; set; }

        public Int32 FinYear { get; set; }

        /// <summary>
        /// BillDate is a non-nullable DateTime, so an unset value reads DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime BillDate { get; set; }

        public Int32 LedgerId { get; set; }

        public String AgnstSeries { get; set; }

        public Int32 AgnstVno { get; set; }

        public Int32 AgnstFinYear { get; set; }

        public Boolean IsVatOnMrp { get; set; }

        public String Narration { get; set; }

        public String LedgerName { get; set; }

        public String GodownName { get; set; }

        public Int32 GodownId { get; set; }

        public Boolean AutoRoundOff { get; set; }

        public String SalesMan { get; set; }

        public String Delivery { get; set; }

        public String PriceListName { get; set; }

        public Boolean UseAdditionalInfoOnBill { get; set; }

        public Int32 BillingAddressId { get; set; }

        public Int32 SalesmanId { get; set; }

        public Int32 DeliverymanId { get; set; }

        public Int32 PriceListId { get; set; }

        public Int32 RouteID { get; set; }

        public String RouteName { get; set; }

        public Boolean Iscash { get; set; }

        public Decimal CashRecived { get; set; }

        public String CreditCardHolderName { get; set; }

        public String CreditCardNumber { get; set; }

        public Int64 PrivilageCardCode { get; set; }

        public Boolean IsCanceled { get; set; }

        public String PurchaseOrderNumber { get; set; }

        /// <summary>
        /// PurchaseOrderDate and TransportDocDate are non-nullable as well, so a note without them
        /// still carries DateTime.MinValue.
        /// </summary>
        public DateTime PurchaseOrderDate { get; set; }

        public String DispatchThrough { get; set; }

        public String VehicleNumber { get; set; }

        public String DriverName { get; set; }

        public String DeliveryNoteNumber { get; set; }

        public String GatePassNumber { get; set; }

        public Decimal BillCashDiscPer { get; set; }

        public String SalesBillSeries { get; set; }

        public Boolean TransationFlg { get; set; }

        /// <summary>
        /// SupplyType, SubSupplyType, TransportMode and TransactionType are plain Int32 codes; no
        /// enum limits which values can be stored.
        /// </summary>
        public Int32 SupplyType { get; set; }

        public Int32 SubSupplyType { get; set; }

        public Int32 TransportMode { get; set; }

        public Int32 TransportDistance { get; set; }

        public String TransporterName { get; set; }

        public String TransporterID { get; set; }

        public String TransportDocNumber { get; set; }

        public DateTime TransportDocDate { get; set; }

        public String EwayBillNo { get; set; }

        /// <summary>
        /// EwayBillDate and EwbValidUpto are strings while the other dates are DateTime, so they
        /// are stored without parsing or range checks.
        /// </summary>
        public string EwayBillDate { get; set; }

        public Boolean EwbGeneratedState { get; set; }

        public string EwbValidUpto { get; set; }

        public Int32 TransactionType { get; set; }
    }

}
