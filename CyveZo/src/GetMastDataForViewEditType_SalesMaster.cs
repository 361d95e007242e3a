/*
 * Holds the header of one sale as plain settable properties with no logic. Beside the Series, Vno
 * and FinYear found on every master class, it carries int ids next to string names, such as
 * SalesmanId with SalesMan or RouteID with RouteName, each set separately, plus transport, e-way
 * bill and e-invoice fields.
 */
using System;

namespace CyveZo
{

	public class GetMastDataForViewEditType_SalesMaster
	{
		public long SalesId { get; set; }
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
		public string SalesMan { get; set; }
		public string Delivery { get; set; }
		public string PriceListName { get; set; }
		public bool UseAdditionalInfoOnBill { get; set; }
		public int BillingAddressId { get; set; }
		public int SalesmanId { get; set; }
		public int DeliverymanId { get; set; }
		public int PriceListId { get; set; }
		public int RouteID { get; set; }
		public string RouteName { get; set; }
		/// <summary>
		/// Iscash, with a lower-case c, differs from IsCash in SalesOrderMaster, since C# names are
		/// case-sensitive.
		/// </summary>
		public bool Iscash { get; set; }
		public decimal CashRecived { get; set; }
		public string CreditCardHolderName { get; set; }
		public string CreditCardNumber { get; set; }
		/// <summary>
		/// PrivilageCardCode is a long, so a code is stored as a number and keeps no leading zeros.
		/// </summary>
		public long PrivilageCardCode { get; set; }
		public bool IsCanceled { get; set; }
		public string PurchaseOrderNumber { get; set; }
		/// <summary>
		/// PurchaseOrderDate and TransportDocDate are non-nullable DateTime; an unset one holds
		/// default(DateTime), not null.
		/// </summary>
		public DateTime PurchaseOrderDate { get; set; }
		public string DispatchThrough { get; set; }
		public string VehicleNumber { get; set; }
		public string DriverName { get; set; }
		public string DeliveryNoteNumber { get; set; }
		public string GatePassNumber { get; set; }
		public decimal BillCashDiscPer { get; set; }
		public int TransportMode { get; set; }
		public int TransportDistance { get; set; }
		public string TransporterName { get; set; }
		public string TransportedId { get; set; }
		public string TransportDocNumber { get; set; }
		public DateTime TransportDocDate { get; set; }
		public string EwayBillNo { get; set; }
		public string LoadingSheetName { get; set; }
		/// <summary>
		/// PointsCredited, PointsDebited and PrivilagePointsBalance are set independently; nothing
		/// here recomputes the balance from the other two.
		/// </summary>
		public decimal PointsCredited { get; set; }
		public decimal PointsDebited { get; set; }
		public decimal PrivilagePointsBalance { get; set; }
		public bool EInvoiceGeneratedState { get; set; }
		public string AckDt { get; set; }
		public string IRN { get; set; }
		public string SignedInvoice { get; set; }
		public string SignedQRCode { get; set; }
		public long AckNo { get; set; }
		/// <summary>
		/// SupplyType, SubSupplyType, TransportMode and TransactionType are plain ints, so no enum
		/// limits their values here.
		/// </summary>
		public int SupplyType { get; set; }
		public int SubSupplyType { get; set; }
		/// <summary>
		/// EwayBillDate and EwbValidUpto are strings while TransportDocDate is a DateTime, so these
		/// two are kept as given and never parsed.
		/// </summary>
		public string EwayBillDate { get; set; }
		public bool EwbGeneratedState { get; set; }
		public string EwbValidUpto { get; set; }
		public int TransactionType { get; set; }
	}
}
