/*
 * Holds the request and row shapes for several reports: five filter classes, one each for the
 * sales, sales order, purchase order, purchase and credit note registers, and one trial balance
 * summary row. None of these classes has methods or constructors. A filter is filled by setting
 * properties, or by a serializer binding payload fields by name, and code outside these classes
 * then reads it. Each filter mixes int ids that narrow rows, name strings that sit beside those
 * ids, and bool flags that choose columns. The filters share no base type, so each one keeps its
 * own copy of the common members.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace CyveZo
{
    #region GetSalesRegFilterType

    /// <summary>
    /// Filter and column choice for the sales register. The int fields narrow the rows selected;
    /// the bool fields whose names start with D choose which columns appear. An int left at 0 and a
    /// string left null are the defaults when a value is not supplied.
    /// </summary>
    public class GetSalesRegFilterType
    {
        /// <summary>
        /// Id defaults to 0, and ReportName and Series default to null. The class has no logic, so
        /// the code that reads the filter decides what 0 or null means for each of them.
        /// </summary>
        public int Id { get; set; }
        public string ReportName { get; set; }
        public string Series { get; set; }
        /// <summary>
        /// FromVno and ToVno bound a voucher number range. Both default to 0.
        /// </summary>
        public int FromVno { get; set; }
        /// <summary>
        /// Nothing here checks that ToVno is at least FromVno. A filter with FromVno 50 and ToVno
        /// 10 is stored exactly as given.
        /// </summary>
        public int ToVno { get; set; }
        /// <summary>
        /// Each int from AreaNameId down to ItemGrp is a separate filter. Any of them left at 0
        /// carries the not-supplied default, so a filter that sets only LedgerId = 12 narrows by
        /// ledger alone.
        /// </summary>
        public int AreaNameId { get; set; }
        public int RouteNameId { get; set; }
        public int LedgerId { get; set; }
        public int LedgerCat { get; set; }
        public int LedgerGrp { get; set; }
        /// <summary>
        /// SalesManCode and DelManCode are ints like the Id fields around them. Code that fills
        /// them needs a number, not the salesman or delivery man text that the SalesMan and
        /// DeliveryMan strings further down hold.
        /// </summary>
        public int SalesManCode { get; set; }
        public int DelManCode { get; set; }
        public int Plist { get; set; }
        public int ItemId { get; set; }
        public int ItemCat { get; set; }
        public int ItemGrp { get; set; }
        /// <summary>
        /// The D column flags all default to false, so a filter built without them selects no
        /// optional columns.
        /// </summary>
        public bool DSeries { get; set; }
        public bool DVno { get; set; }
        public bool DBillDate { get; set; }
        public bool DLedgerName { get; set; }
        public bool DRouteName { get; set; }
        public bool DAreaName { get; set; }
        public bool DLedgerCat { get; set; }
        public bool DLedgerGrp { get; set; }
        public bool DSalesMan { get; set; }
        public bool DDeliveryMan { get; set; }
        public bool DPriceListName { get; set; }
        /// <summary>
        /// DSalesAccountVal, DInvoiceTax, the two DInvoice total flags and DCash are voucher-level
        /// column choices. The DLine and DItem flags that follow are per-line choices, and each
        /// flag is set on its own.
        /// </summary>
        public bool DSalesAccountVal { get; set; }
        public bool DInvoiceTax { get; set; }
        public bool DInvoiceLineDiscountTotalAmt { get; set; }
        public bool DInvoiceLineSchemeTotalAmt { get; set; }
        public bool DCash { get; set; }
        public bool DItemName { get; set; }
        public bool DMRP { get; set; }
        public bool DBaseUnitQty { get; set; }
        public bool DBaseUnitRate { get; set; }
        public bool DQtyIncase { get; set; }
        public bool DQtyInNetWeight { get; set; }
        public bool DFreeQty { get; set; }
        public bool DRplQty { get; set; }
        public bool DLineDiscountPer { get; set; }
        public bool DLineDiscountAmount { get; set; }
        public bool DLineDiscountAmountTot { get; set; }
        public bool DLineSchemePer { get; set; }
        public bool DLineSchemeAmount { get; set; }
        public bool DLineSchemeAmountTot { get; set; }
        public bool DItemTaxable { get; set; }
        public bool DItemTax { get; set; }
        public bool DLineTotal { get; set; }
        public bool DItemCatName { get; set; }
        public bool DItemGroupName { get; set; }
        /// <summary>
        /// TaxConfId has no D prefix but is still a bool, so it defaults to false like the column
        /// flags. It holds no id, unlike the other properties whose names end in Id.
        /// </summary>
        public bool TaxConfId { get; set; }

        /// <summary>
        /// These name strings sit beside the matching int ids above. They are separate properties
        /// and nothing here keeps them in step.
        /// </summary>
        public string LedgerName { get; set; }
        public string CustCatName { get; set; }
        public string CustGroupName { get; set; }
        public string SalesMan { get; set; }
        public string DeliveryMan { get; set; }
        public string PriceListName { get; set; }
        public string ItemName { get; set; }
        public string ItemCatName { get; set; }
        public string ItemGroupName { get; set; }
        public string AreaName { get; set; }
        public string RouteName { get; set; }
        /// <summary>
        /// More column flags follow the name strings. System.Text.Json binds properties by name, so
        /// where a flag is declared does not change which field a payload sets.
        /// </summary>
        public bool DGodown { get; set; }
        public bool DBillTotal { get; set; }
        public bool DPurchaseOrderNumber { get; set; }
        public bool DPurchaseOrderDate { get; set; }
        public bool DGSTIN { get; set; }
        public bool DItemHSN { get; set; }
        /// <summary>
        /// A payload must use this exact property name to set the flag. Under default
        /// System.Text.Json options, a field with a different name or different letter case is
        /// ignored and the flag stays false.
        /// </summary>
        public bool DAddlDiscription { get; set; }
        public bool DItemSlno { get; set; }
        public bool DOrderNo { get; set; }
        public bool DOrderDate { get; set; }

        /// <summary>
        /// Unlike the sales order register, this register has delivery note and sales order
        /// columns.
        /// </summary>
        public bool DItemDeliveryNoteNumber { get; set; }
        public bool DItemDeliveryNoteDate { get; set; }

        public bool DItemSalesOrderNumber { get; set; }
        public bool DItemSalesOrderDate { get; set; }
        public bool DItemIsPartialSupply { get; set; }
        /// <summary>
        /// DItemOrderQty belongs to this filter. The sales order filter has DItemSuppliedQty in its
        /// place instead.
        /// </summary>
        public bool DItemOrderQty { get; set; }
        public bool DItemLoadingSheet { get; set; }
        public bool DItemDispatchThrough { get; set; }
        public bool DItemVehicleNumber { get; set; }
        public bool DItemDriverName { get; set; }
        /// <summary>
        /// DItemCost, DItemBatchNumber, DItemMFGDate and DItemEXPDate exist only in this class
        /// among the five filters, so a sales order, purchase or credit note filter cannot request
        /// these columns.
        /// </summary>
        public bool DItemCost { get; set; }
        public bool DItemBatchNumber { get; set; }
        public bool DItemMFGDate { get; set; }
        public bool DItemEXPDate { get; set; }

        /// <summary>
        /// Among the filters, only the sales register and the credit note register have the two
        /// DEInvAck flags.
        /// </summary>
        public bool DEInvAckNo { get; set; }
        public bool DEInvAckDate { get; set; }
        public bool DItemPrintName { get; set; }

        /// <summary>
        /// DItemUnit, the last member here, appears in no other filter in this file.
        /// </summary>
        public bool DItemUnit { get; set; }
    }
    #endregion GetSalesRegFilterType

    #region GetSalesOrderRegFilterType

    /// <summary>
    /// Filter and column choice for the sales order register. It shares most members with the sales
    /// register filter, but they are separate classes, so a field added to one is not added to the
    /// other.
    /// </summary>
    public class GetSalesOrderRegFilterType
    {
        /// <summary>
        /// Every member from Id through DItemSlno repeats the sales register filter with the same
        /// name and type. A payload built for either filter therefore binds the same fields on
        /// those members.
        /// </summary>
        public int Id { get; set; }
        public string ReportName { get; set; }
        public string Series { get; set; }
        public int FromVno { get; set; }
        public int ToVno { get; set; }
        public int AreaNameId { get; set; }
        public int RouteNameId { get; set; }
        public int LedgerId { get; set; }
        public int LedgerCat { get; set; }
        public int LedgerGrp { get; set; }
        public int SalesManCode { get; set; }
        public int DelManCode { get; set; }
        public int Plist { get; set; }
        public int ItemId { get; set; }
        public int ItemCat { get; set; }
        public int ItemGrp { get; set; }
        public bool DSeries { get; set; }
        public bool DVno { get; set; }
        public bool DBillDate { get; set; }
        public bool DLedgerName { get; set; }
        public bool DRouteName { get; set; }
        public bool DAreaName { get; set; }
        public bool DLedgerCat { get; set; }
        public bool DLedgerGrp { get; set; }
        public bool DSalesMan { get; set; }
        public bool DDeliveryMan { get; set; }
        public bool DPriceListName { get; set; }
        public bool DSalesAccountVal { get; set; }
        public bool DInvoiceTax { get; set; }
        public bool DInvoiceLineDiscountTotalAmt { get; set; }
        public bool DInvoiceLineSchemeTotalAmt { get; set; }
        public bool DCash { get; set; }
        public bool DItemName { get; set; }
        public bool DMRP { get; set; }
        public bool DBaseUnitQty { get; set; }
        public bool DBaseUnitRate { get; set; }
        public bool DQtyIncase { get; set; }
        public bool DQtyInNetWeight { get; set; }
        public bool DFreeQty { get; set; }
        public bool DRplQty { get; set; }
        public bool DLineDiscountPer { get; set; }
        public bool DLineDiscountAmount { get; set; }
        public bool DLineDiscountAmountTot { get; set; }
        public bool DLineSchemePer { get; set; }
        public bool DLineSchemeAmount { get; set; }
        public bool DLineSchemeAmountTot { get; set; }
        public bool DItemTaxable { get; set; }
        public bool DItemTax { get; set; }
        public bool DLineTotal { get; set; }
        public bool DItemCatName { get; set; }
        public bool DItemGroupName { get; set; }
        public bool TaxConfId { get; set; }

        public string LedgerName { get; set; }
        public string CustCatName { get; set; }
        public string CustGroupName { get; set; }
        public string SalesMan { get; set; }
        public string DeliveryMan { get; set; }
        public string PriceListName { get; set; }
        public string ItemName { get; set; }
        public string ItemCatName { get; set; }
        public string ItemGroupName { get; set; }
        public string AreaName { get; set; }
        public string RouteName { get; set; }
        public bool DGodown { get; set; }
        public bool DBillTotal { get; set; }
        public bool DPurchaseOrderNumber { get; set; }
        public bool DPurchaseOrderDate { get; set; }
        public bool DGSTIN { get; set; }
        public bool DItemHSN { get; set; }
        public bool DAddlDiscription { get; set; }
        public bool DItemSlno { get; set; }
        /// <summary>
        /// Invoice columns appear here where the sales register has order columns.
        /// </summary>
        public bool DInvoiceNumber { get; set; }
        /// <summary>
        /// DInvoiceNumber and DInvoiceDate fill the place that DOrderNo and DOrderDate hold in the
        /// sales register filter.
        /// </summary>
        public bool DInvoiceDate { get; set; }
        public bool DItemDeliveryNoteNumber { get; set; }
        public bool DItemDeliveryNoteDate { get; set; }

        public bool DItemSalesInvoiceNumber { get; set; }
        public bool DItemSalesInvoiceDate { get; set; }
        public bool DItemIsPartialSupply { get; set; }
        /// <summary>
        /// DItemSuppliedQty stands where the sales register filter has DItemOrderQty.
        /// </summary>
        public bool DItemSuppliedQty { get; set; }
        public bool DItemLoadingSheet { get; set; }
        public bool DItemDispatchThrough { get; set; }
        public bool DItemVehicleNumber { get; set; }
        /// <summary>
        /// The class ends here. It has none of the cost, batch, manufacturing or expiry date,
        /// DEInvAck, DItemPrintName or DItemUnit flags, so a payload that sends them leaves nothing
        /// set under default System.Text.Json options.
        /// </summary>
        public bool DItemDriverName { get; set; }

    }
    #endregion GetSalesOrderRegFilterType

    #region GetPurchaseOrderRegFilterType

    /// <summary>
    /// Filter and column choice for the purchase order register. It has no area, route, salesman or
    /// price list filters, but it does have supplier invoice columns.
    /// </summary>
    public class GetPurchaseOrderRegFilterType
    {
        public int Id { get; set; }
        public string ReportName { get; set; }
        public string Series { get; set; }
        public int FromVno { get; set; }
        public int ToVno { get; set; }
        /// <summary>
        /// Only ledger and item filters follow the voucher range. There is no AreaNameId,
        /// RouteNameId, SalesManCode, DelManCode or Plist in this class.
        /// </summary>
        public int LedgerId { get; set; }
        public int LedgerCat { get; set; }
        public int LedgerGrp { get; set; }
        public int ItemId { get; set; }
        public int ItemCat { get; set; }
        public int ItemGrp { get; set; }
        public bool DSeries { get; set; }
        public bool DVno { get; set; }
        public bool DBillDate { get; set; }
        /// <summary>
        /// DInvDate and DSupInvNo sit next to DBillDate. Only the two purchase filters have these
        /// columns.
        /// </summary>
        public bool DInvDate { get; set; }
        public bool DSupInvNo { get; set; }
        public bool DLedgerName { get; set; }
        public bool DLedgerCat { get; set; }
        public bool DLedgerGrp { get; set; }
        /// <summary>
        /// DPurchaseAccountVal takes the place of DSalesAccountVal, so a payload that sends
        /// DSalesAccountVal sets nothing on this class.
        /// </summary>
        public bool DPurchaseAccountVal { get; set; }
        public bool DInvoiceTax { get; set; }
        public bool DInvoiceLineDiscountTotalAmt { get; set; }
        public bool DInvoiceLineSchemeTotalAmt { get; set; }
        /// <summary>
        /// DBillTotal, DPurchaseOrderNumber, DPurchaseOrderDate and DGodown come earlier in this
        /// class than in the sales filters. Binding is by name, so the different position changes
        /// nothing for a payload.
        /// </summary>
        public bool DBillTotal { get; set; }
        public bool DPurchaseOrderNumber { get; set; }
        public bool DPurchaseOrderDate { get; set; }
        public bool DGodown { get; set; }
        public bool DCash { get; set; }
        public bool DItemName { get; set; }
        public bool DMRP { get; set; }
        public bool DBaseUnitQty { get; set; }
        public bool DBaseUnitRate { get; set; }
        public bool DQtyIncase { get; set; }
        public bool DQtyInNetWeight { get; set; }
        public bool DFreeQty { get; set; }
        public bool DRplQty { get; set; }
        public bool DLineDiscountPer { get; set; }
        public bool DLineDiscountAmount { get; set; }
        public bool DLineDiscountAmountTot { get; set; }
        public bool DLineSchemePer { get; set; }
        public bool DLineSchemeAmount { get; set; }
        public bool DLineSchemeAmountTot { get; set; }
        public bool DItemTaxable { get; set; }
        public bool DItemTax { get; set; }
        public bool DLineTotal { get; set; }
        public bool DItemCatName { get; set; }
        public bool DItemGroupName { get; set; }
        public bool TaxConfId { get; set; }

        /// <summary>
        /// This class has only ledger and item name strings plus the two Cust names. It has no
        /// SalesMan, DeliveryMan, PriceListName, AreaName or RouteName strings, which matches the
        /// missing id filters.
        /// </summary>
        public string LedgerName { get; set; }
        public string ItemName { get; set; }
        public string ItemGroupName { get; set; }
        public string ItemCatName { get; set; }
        /// <summary>
        /// The filter keeps the property names CustCatName and CustGroupName even on the purchase
        /// side. Serialized payloads must use these names.
        /// </summary>
        public string CustCatName { get; set; }
        public string CustGroupName { get; set; }
        /// <summary>
        /// DGSTIN and DItemHSN close the class. Unlike the sales filters, there is no DItemSlno
        /// here.
        /// </summary>
        public bool DGSTIN { get; set; }
        public bool DItemHSN { get; set; }

    }
    #endregion GetPurchaseOrderRegFilterType

    #region GetPurchaseRegFilterType

    /// <summary>
    /// Filter and column choice for the purchase register. It matches the purchase order filter
    /// except that it adds DItemPrintName.
    /// </summary>
    public class GetPurchaseRegFilterType
    {
        /// <summary>
        /// The members from Id through DItemHSN repeat the purchase order filter in the same order
        /// and with the same types.
        /// </summary>
        public int Id { get; set; }
        public string ReportName { get; set; }
        public string Series { get; set; }
        public int FromVno { get; set; }
        public int ToVno { get; set; }
        public int LedgerId { get; set; }
        public int LedgerCat { get; set; }
        public int LedgerGrp { get; set; }
        public int ItemId { get; set; }
        public int ItemCat { get; set; }
        public int ItemGrp { get; set; }
        public bool DSeries { get; set; }
        public bool DVno { get; set; }
        public bool DBillDate { get; set; }
        public bool DInvDate { get; set; }
        public bool DSupInvNo { get; set; }
        public bool DLedgerName { get; set; }
        public bool DLedgerCat { get; set; }
        public bool DLedgerGrp { get; set; }
        public bool DPurchaseAccountVal { get; set; }
        public bool DInvoiceTax { get; set; }
        public bool DInvoiceLineDiscountTotalAmt { get; set; }
        public bool DInvoiceLineSchemeTotalAmt { get; set; }
        public bool DBillTotal { get; set; }
        public bool DPurchaseOrderNumber { get; set; }
        public bool DPurchaseOrderDate { get; set; }
        public bool DGodown { get; set; }
        public bool DCash { get; set; }
        public bool DItemName { get; set; }
        public bool DMRP { get; set; }
        public bool DBaseUnitQty { get; set; }
        public bool DBaseUnitRate { get; set; }
        public bool DQtyIncase { get; set; }
        public bool DQtyInNetWeight { get; set; }
        public bool DFreeQty { get; set; }
        public bool DRplQty { get; set; }
        public bool DLineDiscountPer { get; set; }
        public bool DLineDiscountAmount { get; set; }
        public bool DLineDiscountAmountTot { get; set; }
        public bool DLineSchemePer { get; set; }
        public bool DLineSchemeAmount { get; set; }
        public bool DLineSchemeAmountTot { get; set; }
        public bool DItemTaxable { get; set; }
        public bool DItemTax { get; set; }
        public bool DLineTotal { get; set; }
        public bool DItemCatName { get; set; }
        public bool DItemGroupName { get; set; }
        public bool TaxConfId { get; set; }

        public string LedgerName { get; set; }
        public string ItemName { get; set; }
        public string ItemGroupName { get; set; }
        public string ItemCatName { get; set; }
        public string CustCatName { get; set; }
        public string CustGroupName { get; set; }
        public bool DGSTIN { get; set; }
        public bool DItemHSN { get; set; }
        /// <summary>
        /// DItemPrintName is also present on the sales register and credit note filters. The sales
        /// order and purchase order filters do not have it.
        /// </summary>
        public bool DItemPrintName { get; set; }

    }
    #endregion GetPurchaseRegFilterType

    #region GetCreditNoteRegFilterType

    /// <summary>
    /// Filter and column choice for the credit note register. It has no price list, free quantity,
    /// replacement quantity, discount or scheme columns, but it adds credit-note-only columns such
    /// as reason, pre-GST and whether a line is taxable or affects inventory.
    /// </summary>
    public class GetCreditNoteRegFilterType
    {
        /// <summary>
        /// This class keeps the area, route, salesman and delivery man id filters of the sales
        /// filters but has no Plist, so a credit note register request cannot narrow by that value.
        /// </summary>
        public int Id { get; set; }
        public string ReportName { get; set; }
        public string Series { get; set; }
        public int FromVno { get; set; }
        public int ToVno { get; set; }
        public int AreaNameId { get; set; }
        public int RouteNameId { get; set; }
        public int LedgerId { get; set; }
        public int LedgerCat { get; set; }
        public int LedgerGrp { get; set; }
        public int SalesManCode { get; set; }
        public int DelManCode { get; set; }
        public int ItemId { get; set; }
        public int ItemCat { get; set; }
        public int ItemGrp { get; set; }
        public bool DSeries { get; set; }
        public bool DVno { get; set; }
        public bool DBillDate { get; set; }
        public bool DLedgerName { get; set; }
        public bool DRouteName { get; set; }
        public bool DAreaName { get; set; }
        public bool DLedgerCat { get; set; }
        public bool DLedgerGrp { get; set; }
        public bool DSalesMan { get; set; }
        public bool DDeliveryMan { get; set; }
        /// <summary>
        /// Of the voucher-level amount flags, only DSalesAccountVal and DInvoiceTax remain.
        /// DInvoiceLineDiscountTotalAmt, DInvoiceLineSchemeTotalAmt and DCash are not members here.
        /// </summary>
        public bool DSalesAccountVal { get; set; }
        public bool DInvoiceTax { get; set; }
        public bool DItemName { get; set; }
        public bool DMRP { get; set; }
        public bool DBaseUnitQty { get; set; }
        public bool DBaseUnitRate { get; set; }
        public bool DQtyIncase { get; set; }
        public bool DQtyInNetWeight { get; set; }
        /// <summary>
        /// DItemTaxable and the DIsTaxable flag further down are separate properties. Setting one
        /// leaves the other at false.
        /// </summary>
        public bool DItemTaxable { get; set; }
        public bool DItemTax { get; set; }
        public bool DLineTotal { get; set; }
        public bool DItemCatName { get; set; }
        public bool DItemGroupName { get; set; }
        /// <summary>
        /// As in the other filters, TaxConfId is a bool that defaults to false.
        /// </summary>
        public bool TaxConfId { get; set; }

        /// <summary>
        /// There is no PriceListName string here, which matches the missing Plist id.
        /// </summary>
        public string LedgerName { get; set; }
        public string CustCatName { get; set; }
        public string CustGroupName { get; set; }
        public string SalesMan { get; set; }
        public string DeliveryMan { get; set; }
        public string ItemName { get; set; }
        public string ItemCatName { get; set; }
        public string ItemGroupName { get; set; }
        public string AreaName { get; set; }
        public string RouteName { get; set; }
        public bool DGodown { get; set; }
        public bool DBillTotal { get; set; }
        public bool DGSTIN { get; set; }
        public bool DItemHSN { get; set; }
        /// <summary>
        /// DItemSlno is present here, as in the sales and sales order filters, but not in the two
        /// purchase filters.
        /// </summary>
        public bool DItemSlno { get; set; }
        /// <summary>
        /// These columns line up with fields on the credit note header and item line: Narration,
        /// SalesInvoiceDescription, IsPreGST, IsTaxable and IsAffectInventory.
        /// </summary>
        public bool DNarration { get; set; }
        public bool DSalesInvoiceDescription { get; set; }
        public bool DNoteIssueReasonName { get; set; }
        public bool DIsPreGST { get; set; }
        /// <summary>
        /// DBillNo appears only in this filter. It is separate from DVno, so setting one does not
        /// request the other column.
        /// </summary>
        public bool DBillNo { get; set; }
        public bool DIsTaxable { get; set; }
        public bool DIsAffectInventory { get; set; }

        /// <summary>
        /// These three flags come last. A filter that omits them leaves the e-invoice
        /// acknowledgement and print name columns off.
        /// </summary>
        public bool DEInvAckNo { get; set; }
        public bool DEInvAckDate { get; set; }
        public bool DItemPrintName { get; set; }
    }
    #endregion GetCreditNoteRegFilterType

    #region GetRptGetTrialSummaryType
    /// <summary>
    /// One trial balance summary row. Debit and Credit are separate decimals, so a ledger can carry
    /// a value in both, and the row stores no net balance.
    /// </summary>
    public class GetRptGetTrialSummaryType
    {
        /// <summary>
        /// LedgerName and AccountHeadName are plain strings, and the row carries no ledger id to
        /// join on.
        /// </summary>
        public string LedgerName { get; set; }
        public string AccountHeadName { get; set; }
        /// <summary>
        /// Each side is stored as sent. A row with Debit 1500.00 and Credit 400.00 keeps both
        /// values, and any net figure, such as 1100.00 on the debit side, has to be worked out by
        /// the reader.
        /// </summary>
        public decimal Debit { get; set; }
        public decimal Credit { get; set; }
    }
    #endregion GetRptGetTrialSummaryType

}
