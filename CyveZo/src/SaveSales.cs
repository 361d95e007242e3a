/*
 * Carries the full header of one sales bill as settable properties with no logic: voucher
 * numbering, parties, computed totals, payment and card details, dispatch and transport data, and
 * save metadata. Boolean is the same type as bool, so these flags pass straight to the bool fields
 * of SaveSalesOrder and SaveDeliveryNote.
 */
namespace CyveZo
{
    public class SaveSales
    {
        public int SalesId { get; set; }
        public string Series { get; set; } = null!;
        public int Vno { get; set; }
        public int FinYear { get; set; }
        public DateTime BillDate { get; set; }
        public int LedgerId { get; set; }
        public int SalesmanId { get; set; }
        public int DeliverymanId { get; set; }
        public int PriceListId { get; set; }
        public Boolean UseAdditionalInfoOnBill { get; set; }
        public int BillingAddressId { get; set; }
        public int GodownId { get; set; }
        public string AgnstSeries { get; set; } = null!;
        public int AgnstVno { get; set; }
        public int AgnstFinYear { get; set; }
        public double ItemTotal { get; set; }
        public double TaxAbleAmt { get; set; }
        public double SalesAccountVal { get; set; }
        public double TaxTotal { get; set; }
        public double LineDiscountTotalAmt { get; set; }
        public double LineSchemeTotalAmt { get; set; }
        public double DiscAftTaxAmt { get; set; }
        public double GrandTotal { get; set; }
        public double RoundOff { get; set; }
        /// <summary>
        /// CashRecived and BalancePaid are independent stored values; nothing in this class
        /// computes BalancePaid from GrandTotal or from CashRecived.
        /// </summary>
        public double CashRecived { get; set; }
        public double BalancePaid { get; set; }
        /// <summary>
        /// These strings start as null through null!, unlike SaveDeliveryNote, where the matching
        /// card, order and dispatch strings start empty.
        /// </summary>
        public string CreditCardHolderName { get; set; } = null!;
        public string CreditCardNumber { get; set; } = null!;
        public long PrivilageCardCode { get; set; }
        public string PurchaseOrderNumber { get; set; } = null!;
        public DateTime PurchaseOrderDate { get; set; }
        public string DispatchThrough { get; set; } = null!;
        public string VehicleNumber { get; set; } = null!;
        public string DriverName { get; set; } = null!;
        public string DeliveryNoteNumber { get; set; } = null!;
        public string GatePassNumber { get; set; } = null!;
        public Boolean IsVatOnMrp { get; set; }
        public string Narration { get; set; } = null!;
        public Boolean AutoRoundOff { get; set; }
        public Boolean IsCash { get; set; }
        public double BillCashDiscPer { get; set; }
        /// <summary>
        /// Unlike SaveSalesOrder and SaveDeliveryNote, this class also stores OtherDiscounts and
        /// OtherCharges.
        /// </summary>
        public double OtherDiscounts { get; set; }
        public double OtherCharges { get; set; }
        public int TransportMode { get; set; }
        public int TransportDistance { get; set; }
        public string TransporterName { get; set; } = null!;
        public string TransportedId { get; set; } = null!;
        public string TransportDocNumber { get; set; } = null!;
        /// <summary>
        /// If unset, this field and the other DateTime fields read as DateTime.MinValue.
        /// </summary>
        public DateTime TransportDocDate { get; set; }
        public string EwayBillNo { get; set; } = null!;
        public double PointsDebited { get; set; }
        /// <summary>
        /// Defaults to 1, like the other voucher classes that carry ECOSellerId.
        /// </summary>
        public int ECOSellerId { get; set; } = 1;
        public string SaveMode { get; set; } = null!;
        public int UserId { get; set; }
        public string MachineName { get; set; } = null!;
    }
}
