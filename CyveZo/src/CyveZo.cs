/*
 * Defines flat row types made only of auto-properties, and print objects that hold a
 * System.Data.DataSet as one JSON string per table. Each PrnObj_ type's DataSet constructor reads
 * tables by fixed position, turns each into a string through HUtil.DataTableToJSONWithJSONNet and
 * stores it in a property. GetAsDataSet runs the reverse through HUtil.JSONToDataTableWithJSONNet,
 * adding tables in that same order so that position N in the rebuilt DataSet matches position N in
 * the source. The row types carry no logic, and the only default value any of them sets is a
 * PriceListId of 1 in GetLedgerIdInfoForSalesType.
 */
using System.Data;
using System.Text.Json;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace CyveZo
{
    /// <summary>
    /// Row holding one line's item, unit, tax-config, margin, packing, order, quantity, discount
    /// and scheme values, plus identifiers such as DeliveryNoteId, DelNoteItemUID, SaleOrderId and
    /// SalesOrderItemUID. Quantities and rates are decimal so fractional values survive, while
    /// packing counts such as OuterPerCase and NosPerOuter are int and hold whole numbers only.
    /// </summary>
    public class GetPendingDeliveryNoteItemListType
    {
        public int   Slno { get; set; }
        /// <summary>
        /// ItemId is int here but long in CreditNoteWindowItemListType, DebitNoteWindowItemListType
        /// and several Mob types, so copying from those into this type needs an explicit narrowing
        /// cast.
        /// </summary>
        public int   ItemId { get; set; }
        public string ItemName { get; set; }
        public decimal MRP { get; set; }
        public int   ItemBaseUnitId { get; set; }
        public string ItemBaseUnitName { get; set; }
        public string Unit { get; set; }
        public int   ItemTaxConfId { get; set; }
        public decimal SalesMargin { get; set; }
        public decimal MarginOnMrp { get; set; }
        public int   OuterPerCase { get; set; }
        public int   NosPerOuter { get; set; }
        public bool  MaintainBatch { get; set; }
        public bool  MaintainPartNo { get; set; }
        public bool  MrpTax { get; set; }
        public bool  MrpInclOfTax { get; set; }
        public string OrdSeries { get; set; }
        public int   OrdVno { get; set; }
        public int   OrdFinYear { get; set; }
        public decimal OrderMrp { get; set; }
        /// <summary>
        /// OrderQty, FreeQty, RplQty and Qty are separate decimals, and nothing in this type ties
        /// them together, so any relation among them has to be kept by whatever fills the row.
        /// </summary>
        public decimal OrderQty { get; set; }
        public decimal OrderRate { get; set; }
        public bool  TaxableInclusiveOfScheme { get; set; }
        public decimal FreeQty { get; set; }
        public decimal RplQty { get; set; }
        public decimal Qty { get; set; }
        public decimal InputRate { get; set; }
        public decimal LineDiscountPercent { get; set; }
        public decimal LineDiscountAmount { get; set; }
        public decimal LineSchemePercent { get; set; }
        public decimal LineSchemeAmount { get; set; }
        public int   PriceListId { get; set; }
        public int   SchemeId { get; set; }
        public decimal Cost { get; set; }              
       
        public decimal Stock { get; set; }
        public string  Discription { get; set; }
        /// <summary>
        /// DeliveryNoteId is long while DelNoteItemUID, SaleOrderId and SalesOrderItemUID are int,
        /// so a value above 2,147,483,647 fits only in the long field.
        /// </summary>
        public long    DeliveryNoteId { get; set; }
        public string  DNVno { get; set; }
        public int     DelNoteItemUID { get; set; }
        public int     SalesManId { get; set; }			
		public int     SaleOrderId { get; set; }			        
		public int     SalesOrderItemUID { get; set; }
        public string  AddlDiscription { get; set; }
	}
	
	/// <summary>
	/// Header-level row with voucher Series, Vno and a long DeliveryNoteId. InvDate is a string, so
	/// this type does no date parsing, and sorting rows by InvDate compares text character by
	/// character rather than by date.
	/// </summary>
	public class GetLedgerwisePendingDNListType
    {
        public string  Series { get; set; }
        public int     Vno { get; set; }
        public string  InvDate { get; set; }
        /// <summary>
        /// An unset ConvertToSales reads false, the bool default.
        /// </summary>
        public bool    ConvertToSales { get; set; }
        public long    DeliveryNoteId { get; set; }
	}
	
	/// <summary>
	/// Same item, order and quantity layout as GetPendingDeliveryNoteItemListType, but with
	/// SellinPriceOnLc, SellinPriceOnMrp, AddtionalCosts and receipt identifiers in place of
	/// PriceListId, SchemeId, Cost, Stock, SalesManId and the delivery-note fields.
	/// </summary>
	public class GetPendingGRNItemListType
    {
        public int   Slno { get; set; }
        public int   ItemId { get; set; }
        public string ItemName { get; set; }
        public decimal MRP { get; set; }
        public int   ItemBaseUnitId { get; set; }
        public string ItemBaseUnitName { get; set; }
        public string Unit { get; set; }
        public int   ItemTaxConfId { get; set; }
        public decimal SalesMargin { get; set; }
        public decimal MarginOnMrp { get; set; }
        public int   OuterPerCase { get; set; }
        public int   NosPerOuter { get; set; }
        public bool  MaintainBatch { get; set; }
        public bool  MaintainPartNo { get; set; }
        public bool  MrpTax { get; set; }
        public bool  MrpInclOfTax { get; set; }
        public string OrdSeries { get; set; }
        public int   OrdVno { get; set; }
        public int   OrdFinYear { get; set; }
        public decimal OrderMrp { get; set; }
        public decimal OrderQty { get; set; }
        public decimal OrderRate { get; set; }
        public bool  TaxableInclusiveOfScheme { get; set; }
        public decimal FreeQty { get; set; }
        public decimal RplQty { get; set; }
        public decimal Qty { get; set; }
        public decimal InputRate { get; set; }
        public decimal LineDiscountPercent { get; set; }
        public decimal LineDiscountAmount { get; set; }
        public decimal LineSchemePercent { get; set; }
        public decimal LineSchemeAmount { get; set; }
        public decimal SellinPriceOnLc { get; set; }
        public decimal SellinPriceOnMrp { get; set; }
        public decimal AddtionalCosts { get; set; }
        public string  Discription { get; set; }
        public long    GoodsReceiptId { get; set; }
        public string  GRNVno { get; set; }
        public int     GRNItemDetailUID { get; set; }			
		public int     PurchaseOrderId { get; set; }			
		public int     PurchaseOrderItemUID { get; set; }		
        /// <summary>
        /// An unset BatchId reads 0, the int default, so this type alone cannot tell a real 0 from
        /// a value that was never filled.
        /// </summary>
        public int     BatchId { get; set; }
        public string AddlDiscription { get; set; }
    }
	
	/// <summary>
	/// Like GetLedgerwisePendingDNListType but keyed by GoodsReceiptId and carrying SupInvNo, a
	/// string separate from the numeric Vno.
	/// </summary>
	public class GetLedgerwisePendingGRNListType
    {
        public string  Series { get; set; }
        public int     Vno { get; set; }
        public string  SupInvNo { get; set; }
        public string  InvDate { get; set; }
        public bool    ConvertToPurch { get; set; }
        public long    GoodsReceiptId { get; set; }
	}
	
	/// <summary>
	/// Ledger statement row. Balance is a stored decimal, not computed from DebitAmount and
	/// CreditAmount here, so any running total has to be worked out by whatever fills the rows.
	/// </summary>
	public class GetRptGetLedgerTransSumType
    {
        public string  TrnDate { get; set; }
        public string  Particular { get; set; }
        public decimal DebitAmount { get; set; }
        public decimal CreditAmount { get; set; }
        public decimal Balance { get; set; }
        public string LedgerName { get; set; }
	}
	
	/// <summary>
	/// Carries both the voucher pair Series and Vno and the two int keys TranId and TranCode.
	/// TrnDate is a string, with no date handling in the type.
	/// </summary>
	public class GetTransactionLedgerSummaryType
    {
        public string  Series { get; set; }
        public int     Vno { get; set; }
        public string  TrnDate { get; set; }
        public string  TrnName { get; set; }        
        public string  LedgerName { get; set; }
        public decimal DebitAmount { get; set; }
        public decimal CreditAmount { get; set; }
        public string  Narration { get; set; }
        public int     TranId { get; set; }
        public int     TranCode { get; set; }
	}
	
	/// <summary>
	/// Item row carrying tax, packing and margin flags plus an invoice reference made of InvNo,
	/// Series, Vno and FinYear. ItemId is int here, while the otherwise similar
	/// CreditNoteWindowItemListType uses long.
	/// </summary>
	public class CrItemListInvoiceWisePreviousYrType
    {
        public string  ItemName { get; set; }
        public decimal MRP { get; set; }
        public decimal Qty { get; set; }
        public string  InvNo { get; set; }
        public string  BillDate { get; set; }
        public int     ItemId { get; set; }
        public int     ItemBaseUnitId { get; set; }
        public string  ItemBaseUnitName { get; set; }
        public string  Unit { get; set; }
        public int     ItemTaxConfId { get; set; }
        public decimal SalesMargin { get; set; }
        public decimal MarginOnMrp { get; set; }
        public int     OuterPerCase { get; set; }
        public int     NosPerOuter { get; set; }
        public bool    MaintainBatch { get; set; }
        public bool    MaintainPartNo { get; set; }
        public bool    MrpTax { get; set; }
        public bool    MrpInclOfTax { get; set; }
        public decimal InputRate { get; set; }
        public decimal SchemeAmt { get; set; }
        public string  Series { get; set; }
        public int     Vno { get; set; }
        public int     FinYear { get; set; }
        public string  ListName { get; set; }
        public string  Itemcode { get; set; }
        public int     NoDays { get; set; }
        /// <summary>
        /// AllowDecimal is only a flag. Qty is decimal regardless, and nothing in this type rejects
        /// a fractional Qty when AllowDecimal is false.
        /// </summary>
        public bool    AllowDecimal { get; set; }
        public decimal Cost { get; set; }   
        public int     BatchId { get; set; }
	}
	
	/// <summary>
	/// Search row where VchNo is a display string and PaymentId is the long key, and the two are
	/// not linked to each other in this type.
	/// </summary>
	public class GetPaymentSearchListType
    {
        public string  VchNo { get; set; }
        public string  EntryDate { get; set; }
        public string  LedgerName { get; set; }
        public string  Add1 { get; set; }
        public decimal RecAmt { get; set; }
        /// <summary>
        /// An unset IsCash reads false.
        /// </summary>
        public bool    IsCash { get; set; }
        public string  Narration { get; set; }
        public string  EmployeeName { get; set; }
        public string  ListName { get; set; }
        public string  EmployeeListName { get; set; }
        public long    PaymentId { get; set; }
    }
	
	/// <summary>
	/// Pair of strings with no key field, so rows can only be told apart by their content.
	/// </summary>
	public class GetTaxConfigComponentsListType
    {
        public string   TaxComponentName { get; set; }
        public string   TaxComponentHashString { get; set; }
    }
	
	/// <summary>
	/// Holds credit-control values (limits as decimal, day and bill counts as int) next to their
	/// current counterparts BalAmt, PendingBillCount and PendingBillDayCount. No comparison between
	/// limit and current value happens here.
	/// </summary>
	public class GetLedgerIdInfoForSalesType
    {
        public string  LedgerName { get; set; }
        public decimal BillWiseCreditLimit { get; set; }
        public int     BillWiseCreditDays { get; set; }
        public decimal OverallCreditLimit { get; set; }
        public int     MaxNoOfPendingBills { get; set; }
        public bool    SeriesWiseBlocking { get; set; }
        /// <summary>
        /// BalAmt is a signed decimal, so it can hold negative amounts.
        /// </summary>
        public decimal BalAmt { get; set; }
        public string  PriceListName { get; set; }
        /// <summary>
        /// Starts at 1 rather than 0. For example, new GetLedgerIdInfoForSalesType().PriceListId is
        /// 1, and a fill step that skips this property leaves 1.
        /// </summary>
        public int     PriceListId { get; set; } = 1;
        public int     PendingBillCount { get; set; }
        public int     PendingBillDayCount { get; set; }
        public string  Add1 { get; set; }
        public string  TinNo { get; set; }
        public string  SalesBillSeries { get; set; }
        public string  PurchaseBillSeries { get; set; }
        public string  EmailId { get; set; }
        public bool    IsGSTRegistered { get; set; }
	}
	
	/// <summary>
	/// Device row with three separate series strings and an int DeviceId key.
	/// </summary>
	public class GetAndroidDeviceListType
    {
        public string DeviceName { get; set; }
        public string LedgerName { get; set; }
        public string OrderSeries { get; set; }
        public string ReceiptSeries { get; set; }
        public string ReturnSeries { get; set; }
        public int DeviceId { get; set; }
	}
	
	/// <summary>
	/// DeviceRegKey is a plain string. This type neither checks nor transforms it.
	/// </summary>
	public class GetDeviceInfoFromUidType
    {
        public int DeviceId { get; set; }
        public string DeviceName { get; set; }
        public int SalesManId { get; set; }
        public string DeviceRegKey { get; set; }
	}
	
	/// <summary>
	/// LedgerId is long, and ListName sits beside LedgerName as a second string.
	/// </summary>
	public class MobGetCustomerDataType
    {
        public string  LedgerName { get; set; }
        public string  RouteName { get; set; }
        public string  Address { get; set; }
        public decimal BalAmt { get; set; }
        public string  LastBillDate { get; set; }
        public string  PriceListName { get; set; }     
        public string  ListName { get; set; }
        public long    LedgerId { get; set; }
	}
	
	/// <summary>
	/// Price row where Rate, DiscountPercent and DiscountAmount are stored independently. No rate
	/// is derived from Mrp or discount inside the type.
	/// </summary>
	public class MobGetItemPricesType
    {
        public string  ItemName { get; set; }          
        public string  PriceListName { get; set; }
        public decimal Mrp { get; set; }
        public decimal Rate { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal DiscountAmount { get; set; }
        public string  ListName { get; set; }
        public long    ItemId { get; set; }
	}
	
	/// <summary>
	/// StockBalance and TaxPer are decimal, so fractional stock and tax percentages are kept as
	/// given.
	/// </summary>
	public class MobGetItemDetType
    {
        public string  ItemName { get; set; }
        public string  Itemcode { get; set; }
        public decimal Mrp { get; set; }
        public decimal StockBalance { get; set; }
        public decimal TaxPer { get; set; }
        public string  ItemCatName { get; set; }
        public string  ItemGroupName { get; set; }  
        public string  ListName { get; set; }
        public long    ItemId { get; set; }
        public string  UnitName { get; set; }
	}
	
	/// <summary>
	/// BillAmt and Balance are both stored, and NoOfDays is an int count. Nothing here computes one
	/// from the others.
	/// </summary>
	public class MobCustOutstandingDetType
    {
        public string  LedgerName { get; set; }
        public string  Series { get; set; }
        public int     Vno { get; set; }
        public string  TrnDate { get; set; }
        public decimal BillAmt { get; set; }
        public int     NoOfDays { get; set; }
        public decimal Balance { get; set; }
        public int     Trn { get; set; }
        public int     ReferenceId { get; set; }
	}
	
	/// <summary>
	/// Single-value wrapper around an int Vno.
	/// </summary>
	public class GetSalesInvVoucherNoType
    {
        public int Vno { get; set; }
	}
	
	/// <summary>
	/// Has the same seven properties, names and types as GetItemBatchWiseListType, yet the two are
	/// distinct types with no conversion between them.
	/// </summary>
	public class GetItemBatchWiseStockType
    {
        public decimal Mrp { get; set; }
        public string  BatchName { get; set; }
        /// <summary>
        /// Manufacturing and expiry dates are strings, so comparing them here compares text, not
        /// dates.
        /// </summary>
        public string  ManufacturingDate { get; set; }
        public string  ExpiryDate { get; set; }
        public decimal SellingRate { get; set; }
        public decimal Quantity { get; set; }
        public int     BatchId { get; set; }
    }
	
	/// <summary>
	/// Member-for-member identical to GetItemBatchWiseStockType.
	/// </summary>
	public class GetItemBatchWiseListType
    {
        public decimal Mrp { get; set; }
        public string  BatchName { get; set; }
        public string  ManufacturingDate { get; set; }
        public string  ExpiryDate { get; set; }
        public decimal SellingRate { get; set; }
        public decimal Quantity { get; set; }
        public int     BatchId { get; set; }
	}
	
	/// <summary>
	/// Item row with invoice reference, TransType and TransactionItemDetailUID. It matches
	/// DebitNoteWindowItemListType except that it has Cost where that type has SupInvNo.
	/// </summary>
	public class CreditNoteWindowItemListType
    {
        public string  ItemName { get; set; }
        public string  Discription { get; set; }
        public decimal MRP { get; set; }
        public decimal Qty { get; set; }
        public string  InvNo { get; set; }
        public string  BillDate { get; set; }
        public long    ItemId { get; set; }
        public int     ItemBaseUnitId { get; set; }
        public string  ItemBaseUnitName { get; set; }
        public string  Unit { get; set; }
        public int     ItemTaxConfId { get; set; }
        public decimal SalesMargin { get; set; }
        public decimal MarginOnMrp { get; set; }
        public int     OuterPerCase { get; set; }
        public int     NosPerOuter { get; set; }
        public bool    MaintainBatch { get; set; }
        public bool    MaintainPartNo { get; set; }
        public bool    MrpTax { get; set; }
        public bool    MrpInclOfTax { get; set; }
        public decimal InputRate { get; set; }
        public decimal SchemeAmt { get; set; }
        public string  Series { get; set; }
        public int     Vno { get; set; }
        public int     FinYear { get; set; }
        public string  ListName { get; set; }
        public string  Itemcode { get; set; }
        public int     NoDays { get; set; }
        public bool    AllowDecimal { get; set; }
        public decimal Cost { get; set; }
        public string  TransType { get; set; }
        public int     TransactionItemDetailUID { get; set; }
    }

    /// <summary>
    /// Same members as CreditNoteWindowItemListType except that SupInvNo takes the place of Cost.
    /// </summary>
    public class DebitNoteWindowItemListType
    {
        public string  ItemName { get; set; }
        public string  Discription { get; set; }
        public decimal MRP { get; set; }
        public decimal Qty { get; set; }
        public string  InvNo { get; set; }
        public string  BillDate { get; set; }
        public long    ItemId { get; set; }
        public int     ItemBaseUnitId { get; set; }
        public string  ItemBaseUnitName { get; set; }
        public string  Unit { get; set; }
        public int     ItemTaxConfId { get; set; }
        public decimal SalesMargin { get; set; }
        public decimal MarginOnMrp { get; set; }
        public int     OuterPerCase { get; set; }
        public int     NosPerOuter { get; set; }
        public bool    MaintainBatch { get; set; }
        public bool    MaintainPartNo { get; set; }
        public bool    MrpTax { get; set; }
        public bool    MrpInclOfTax { get; set; }
        public decimal InputRate { get; set; }
        public decimal SchemeAmt { get; set; }
        public string  Series { get; set; }
        public int     Vno { get; set; }
        public int     FinYear { get; set; }
        public string  ListName { get; set; }
        public string  Itemcode { get; set; }
        public int     NoDays { get; set; }
        public bool    AllowDecimal { get; set; }
        public string  SupInvNo { get; set; }
        public string  TransType { get; set; }
        public int     TransactionItemDetailUID { get; set; }
    }

    /// <summary>
    /// Uses TaxConfId, UnitId and MrpIncTax where most other item rows use ItemTaxConfId,
    /// ItemBaseUnitId and MrpInclOfTax, so copying by property name into those types misses these
    /// three.
    /// </summary>
    public class GetSalableItemDETFromItemIdNdMrpType
    {
        public string  ItemName { get; set; }
        public decimal Mrp { get; set; }
        public decimal StockBalance { get; set; }
        public long    ItemId { get; set; }
        public string  ListName { get; set; }
        public string  Itemcode { get; set; }
        public int     TaxConfId { get; set; }
        public int     UnitId { get; set; }
        public decimal SalesMargin { get; set; }
        public decimal MarginOnMrp { get; set; }
        public int     OuterPerCase { get; set; }
        public int     NosPerOuter { get; set; }
        public bool    MaintainBatch { get; set; }
        public bool    MaintainPartNo { get; set; }
        public bool    MrpTax { get; set; }
        public bool    MrpIncTax { get; set; }
        public string  UnitName { get; set; }
        public bool    TaxableInclusiveOfScheme { get; set; }
        /// <summary>
        /// Last purchase and last sale inputs each pair a string unit with a decimal rate, so a
        /// rate is only meaningful together with its unit string.
        /// </summary>
        public string  LastPInputUnit { get; set; }
        public decimal LastPInputRate { get; set; }
        public decimal LastSInputRate { get; set; }
        public string  LastSInputUnit { get; set; }
        public decimal SelRate { get; set; }
        public decimal DefaultSelRate { get; set; }
        public decimal DiscountAmt { get; set; }
        public decimal DiscountPer { get; set; }
        public bool  AllowDecimal { get; set; }
        public decimal TaxPer { get; set; }
        /// <summary>
        /// MrpExclOfTax is stored alongside Mrp and TaxPer rather than derived from them in this
        /// type.
        /// </summary>
        public decimal MrpExclOfTax { get; set; }
        public string  Discription { get; set; }
        public decimal LastPurchaseRate { get; set; }
        public decimal Cost { get; set; }
        public bool    IsService { get; set; }
	}
	
	/// <summary>
	/// Minimal lookup row. ItemId is int here, not long as in some other item types.
	/// </summary>
	public class GetItemMrpListFromEANType
    {
        public int ItemId { get; set; }
        public string ItemName { get; set; }
        public decimal Mrp { get; set; }
        public decimal SellingRate { get; set; }
        public bool MaintainBatch { get; set; }
	}
	
	/// <summary>
	/// Bank account number and IFSC are strings, so leading zeros are kept as given.
	/// </summary>
	public class GetConnectedBankingPaymentTransactionInfoType
    {
        public long PaymentId { get; set; }
        public string PartyBankAccNo { get; set; }
        public string PartyBankIFSC { get; set; }
        public decimal RecAmt { get; set; }
        public string LedgerName { get; set; }
	}
	
	/// <summary>
	/// Carries two voucher references, OrdSeries/OrdVno/OrdFinYear and Series/Vno/FinYear, as
	/// separate fields with nothing in the type linking them.
	/// </summary>
	public class GetSalesOrderItemDetOrderItemWiseType
    {
        public int    Slno { get; set; }
        public int    ItemId { get; set; }
        public string ItemName { get; set; }
        public decimal MRP { get; set; }
        public int    ItemBaseUnitId { get; set; }
        public string ItemBaseUnitName { get; set; }
        public string Unit { get; set; }
        public int    ItemTaxConfId { get; set; }
        public decimal SalesMargin { get; set; }
        public decimal MarginOnMrp { get; set; }
        public int    OuterPerCase { get; set; }
        public int    NosPerOuter { get; set; }
        public bool   MaintainBatch { get; set; }
        public bool   MaintainPartNo { get; set; }
        public bool   MrpTax { get; set; }
        public bool   MrpInclOfTax { get; set; }
        public string OrdSeries { get; set; }
        public int    OrdVno { get; set; }
        public int    OrdFinYear { get; set; }
        public decimal OrderMrp { get; set; }
        public decimal OrderQty { get; set; }
        public decimal OrderRate { get; set; }
        public bool    TaxableInclusiveOfScheme { get; set; }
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
        public string Series { get; set; }
        public int    Vno { get; set; }
        public int    FinYear { get; set; }
        public decimal Cost { get; set; }
        public decimal Stock { get; set; }
        public string  Discription { get; set; }
        public bool    IsService { get; set; }
        public int     SalesOrderItemUID { get; set; }
    }
	
	/// <summary>
	/// Cases is an int count while Qty and UnloadQty are decimal. trnId is long and IsInvoice is a
	/// flag, with no check tying them together.
	/// </summary>
	public class GetCRWiseLoadingQtyType
    {
        public string  ItemName { get; set; }
        public decimal MRP { get; set; }
        public decimal Qty { get; set; }
        public int     Cases { get; set; }
        public decimal UnloadQty { get; set; }
        public long    ItemId { get; set; }
        public long    trnId { get; set; }
        public bool    IsInvoice { get; set; }
	}
	
	/// <summary>
	/// Summary row with GrandTotal as a stored decimal and DeliveryNoteId as the long key.
	/// </summary>
	public class GetPendingDeliveryNotesType
    {
        public string  VchNo { get; set; }
        public string  InvDate { get; set; }
        public string  LedgerName { get; set; }
        public string  Add1 { get; set; }
        public decimal GrandTotal { get; set; }
        public long    DeliveryNoteId { get; set; }
	}
	
	/// <summary>
	/// PartialSupply and IsOpen are independent flags, and SuppliedQty is stored separately from
	/// Qty, so this type does not derive either flag from the quantities.
	/// </summary>
	public class RptSalesOrderItemwiseStatusReportType
    {
        public string Series { get; set; }
        public int    Vno { get; set; }
        public string BillDate { get; set; }
        public string LedgerName { get; set; }
        public string ItemName { get; set; }
        public decimal Qty { get; set; }
        public decimal SuppliedQty { get; set; }
        public bool   PartialSupply { get; set; }
        public bool   IsOpen { get; set; }
	}
	
	/// <summary>
	/// Print object for three tables, in this order: master at 0, items at 1, print template at 2.
	/// </summary>
	public class PrnObj_StockJournal
    {
        public string TransMasterInfo { get; set; }
        public string TransItemInfo { get; set; }
        public string TransPrintTemplateInfo { get; set; }
        
        /// <summary>
        /// Leaves every string null, so a later GetAsDataSet call passes null for any property that
        /// was not assigned.
        /// </summary>
        public PrnObj_StockJournal()                                    //default constructor
        { }

        /// <summary>
        /// Reads tables 0 to 2 by position and assigns them in order. A DataSet with fewer than
        /// three tables throws at the first missing index, so the object is never returned, and a
        /// null DataSet throws NullReferenceException.
        /// </summary>
        public PrnObj_StockJournal(System.Data.DataSet _dataset)         //overload constructor
        {
            HUtil _hUtil = new HUtil();
            TransMasterInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[0]);
            TransItemInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[1]);
            TransPrintTemplateInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[2]);
        }
        public DataSet GetAsDataSet()
        {
            // A new HUtil is created on each call, and nothing is kept between calls.
            HUtil _hUtil = new HUtil();
            DataSet _dataSet = new DataSet();
            // Tables are added in the same index order the constructor read them, so the result
            // lines up with the source DataSet by position. Each call builds a fresh DataSet, and
            // changing it does not alter the stored strings.
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransMasterInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransItemInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransPrintTemplateInfo));
            return _dataSet;
        }
    }

    /// <summary>
    /// Print object for four tables: master 0, items 1, raw-material items 2, print template 3.
    /// </summary>
    public class PrnObj_MaunfacturingVoucher
    {
        public string TransMasterInfo { get; set; }
        public string TransItemInfo { get; set; }
        public string TransRawMaterialItemInfo { get; set; }
        public string TransPrintTemplateInfo { get; set; }
        
        public PrnObj_MaunfacturingVoucher()                                    //default constructor
        { }

        /// <summary>
        /// Needs at least four tables. With three, the first three properties are set before
        /// Tables[3] throws, and the object is never returned.
        /// </summary>
        public PrnObj_MaunfacturingVoucher(System.Data.DataSet _dataset)         //overload constructor
        {
            HUtil _hUtil = new HUtil();
            TransMasterInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[0]);
            TransItemInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[1]);
            TransRawMaterialItemInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[2]);
            TransPrintTemplateInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[3]);
        }
        /// <summary>
        /// Adds the four strings back in constructor order, so table 2 of the result is the
        /// raw-material table again.
        /// </summary>
        public DataSet GetAsDataSet()
        {
            HUtil _hUtil = new HUtil();
            DataSet _dataSet = new DataSet();
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransMasterInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransItemInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransRawMaterialItemInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransPrintTemplateInfo));
            return _dataSet;
        }
    }

    /// <summary>
    /// Print object for five tables: master 0, items 1, accounts 2, print template 3, HSN 4.
    /// </summary>
    public class PrnObj_Sales
    {
        public string TransMasterInfo { get; set; }
        public string TransItemInfo { get; set; }
        public string TransAccountInfo { get; set; }
        public string TransPrintTemplateInfo { get; set; }
        public string TransHSNInfo { get; set; }

        public PrnObj_Sales()                                    //default constructor
        { }

        /// <summary>
        /// Needs at least five tables. A four-table DataSet sets the first four properties and then
        /// throws at Tables[4], so the object is never returned.
        /// </summary>
        public PrnObj_Sales(System.Data.DataSet _dataset)         //overload constructor
        {
            HUtil _hUtil = new HUtil();
            TransMasterInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[0]);
            TransItemInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[1]);
            TransAccountInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[2]);
            TransPrintTemplateInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[3]);
            TransHSNInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[4]);
        }
        /// <summary>
        /// Rebuilds all five tables in constructor order. Inserting a new table anywhere but the
        /// end would shift every later index in both this method and the constructor.
        /// </summary>
        public DataSet GetAsDataSet()
        {
            HUtil _hUtil = new HUtil();
            DataSet _dataSet = new DataSet();
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransMasterInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransItemInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransAccountInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransPrintTemplateInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransHSNInfo));
            return _dataSet;
        }
    }

    /// <summary>
    /// Same first four positions as PrnObj_Sales (master, items, accounts, print template) but
    /// without the HSN table.
    /// </summary>
    public class PrnObj_DeliveryNote
    {
        public string TransMasterInfo { get; set; }
        public string TransItemInfo { get; set; }
        public string TransAccountInfo { get; set; }
        public string TransPrintTemplateInfo { get; set; }

        public PrnObj_DeliveryNote()                                    //default constructor
        { }

        /// <summary>
        /// Needs at least four tables. Any tables past index 3 are ignored.
        /// </summary>
        public PrnObj_DeliveryNote(System.Data.DataSet _dataset)         //overload constructor
        {
            HUtil _hUtil = new HUtil();
            TransMasterInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[0]);
            TransItemInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[1]);
            TransAccountInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[2]);
            TransPrintTemplateInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[3]);
        }
        /// <summary>
        /// Returns four tables in the order the constructor read them.
        /// </summary>
        public DataSet GetAsDataSet()
        {
            HUtil _hUtil = new HUtil();
            DataSet _dataSet = new DataSet();
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransMasterInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransItemInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransAccountInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransPrintTemplateInfo));
            return _dataSet;
        }
    }

    /// <summary>
    /// Print object for three tables: master 0, references 1, print template 2.
    /// </summary>
    public class PrnObj_JournalVoucher
    {
        public string TransMasterInfo { get; set; }
        public string TransRefInfo { get; set; }
        public string TransPrintTemplateInfo { get; set; }
        
        public PrnObj_JournalVoucher()                                    //default constructor
        { }

        /// <summary>
        /// Reads tables 0 to 2 by position. Extra tables are ignored, and fewer than three throws
        /// before the object is returned.
        /// </summary>
        public PrnObj_JournalVoucher(System.Data.DataSet _dataset)         //overload constructor
        {
            HUtil _hUtil = new HUtil();
            TransMasterInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[0]);
            TransRefInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[1]);
            TransPrintTemplateInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[2]);
        }
        /// <summary>
        /// Rebuilds master, references and print template in that order, matching the constructor's
        /// indices.
        /// </summary>
        public DataSet GetAsDataSet()
        {
            HUtil _hUtil = new HUtil();
            DataSet _dataSet = new DataSet();
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransMasterInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransRefInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransPrintTemplateInfo));
            return _dataSet;
        }
    }

    /// <summary>
    /// Same three-table shape as PrnObj_JournalVoucher: master 0, references 1, print template 2.
    /// </summary>
    public class PrnObj_Reciept
    {
        public string TransMasterInfo { get; set; }
        public string TransRefInfo { get; set; }
        public string TransPrintTemplateInfo { get; set; }
        
        public PrnObj_Reciept()                                    //default constructor
        { }

        /// <summary>
        /// Needs at least three tables. A null DataSet throws NullReferenceException on the first
        /// Tables access.
        /// </summary>
        public PrnObj_Reciept(System.Data.DataSet _dataset)         //overload constructor
        {
            HUtil _hUtil = new HUtil();
            TransMasterInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[0]);
            TransRefInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[1]);
            TransPrintTemplateInfo = _hUtil.DataTableToJSONWithJSONNet(_dataset.Tables[2]);
        }
        /// <summary>
        /// Returns a new three-table DataSet in constructor order on every call.
        /// </summary>
        public DataSet GetAsDataSet()
        {
            HUtil _hUtil = new HUtil();
            DataSet _dataSet = new DataSet();
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransMasterInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransRefInfo));
            _dataSet.Tables.Add(_hUtil.JSONToDataTableWithJSONNet(this.TransPrintTemplateInfo));
            return _dataSet;
        }
    }

}
