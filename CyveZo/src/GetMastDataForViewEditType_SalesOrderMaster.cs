/*
 * Holds one sales order header as plain settable properties with no logic; most of its properties
 * repeat SalesMaster's with the same types, with SalesOrderId in place of SalesId.
 */
using System;

namespace CyveZo
{
	public class GetMastDataForViewEditType_SalesOrderMaster
	{
		public long SalesOrderId { get; set; }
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
		public decimal BillCashDiscPer { get; set; }
		public bool IsCash { get; set; }
		/// <summary>
		/// SalesBillSeries, TransationFlg and PartialSupply have no counterpart in SalesMaster, and
		/// IsCash here is spelled Iscash there.
		/// </summary>
		public string SalesBillSeries { get; set; }
		public bool TransationFlg { get; set; }
		public string PurchaseOrderNumber { get; set; }
		/// <summary>
		/// PurchaseOrderDate is a non-nullable DateTime, so an unset one reads as
		/// default(DateTime).
		/// </summary>
		public DateTime PurchaseOrderDate { get; set; }
		public bool IsCanceled { get; set; }
		public bool PartialSupply { get; set; }
	}
}
