/*
 * Declares mutable shapes where every value is a public auto-property with get and set. By name
 * they cover sync downloads, collections, reports, e-commerce connector lists, per-voucher tax
 * component rows, order-cart rows and e-invoice headers. Nearly every class has only an empty
 * public constructor, so an instance starts with numbers at zero, bools false, strings null and
 * DateTime at DateTime.MinValue until a caller assigns them. Two classes instead take a DataTable
 * in their constructor and keep only the string that HUtil.DataTableToJSONWithJSONNet returns for
 * it. No type here holds a reference to another, so there is no shared state and no required call
 * order.
 */
using System;
using System.Data;
using System.Text.Json;
using Newtonsoft.Json;
using System.Numerics;

namespace CyveZo
{
    /// <summary>
    /// Carries one delivery note line: quantities, rates, per-line discount and scheme values and
    /// their totals, tax totals, packing counts, batch and part-number flags, and the linked
    /// order's series, number, year and values. Nothing here computes one value from another.
    /// LineTotal, Taxable, TaxTot and the Tot fields hold whatever the filler set, and keeping them
    /// consistent with Qty and the rates is left to the caller.
    /// </summary>
    public class cnsSyncDownloadDeliveryNoteItemDetType
    {
        /// <summary>
        /// Slno has no range check, and 0 is both the default and a value a caller can assign, so
        /// an unset line can't be told apart from a line numbered zero.
        /// </summary>
        public int Slno { get; set; }
        public int ItemId { get; set; }
        public decimal MRP { get; set; }
        public string Unit { get; set; }
        public decimal Qty { get; set; }
        public decimal InputRate { get; set; }
        public decimal LineDiscountPercent { get; set; }
        public decimal LineDiscountAmount { get; set; }
        public decimal BillCashDiscPerAmt { get; set; }
        public decimal LineSchemePercent { get; set; }
        public decimal LineSchemeAmount { get; set; }
        public decimal ItemTotal { get; set; }
        public decimal LineDiscountAmountTot { get; set; }
        public decimal LineSchemeAmountTot { get; set; }
        public decimal Taxable { get; set; }
        public decimal TaxTot { get; set; }
        public decimal LineTotal { get; set; }
        public decimal SellinPriceOnLc { get; set; }
        public decimal SellinPriceOnMrp { get; set; }
        public int ItemBaseUnitId { get; set; }
        public int ItemTaxConfId { get; set; }
        public decimal MarginOnMrp { get; set; }
        /// <summary>
        /// OuterPerCase and NosPerOuter start at 0 when not assigned, and dividing an int or
        /// decimal by that 0 throws DivideByZeroException, so code that divides by them must handle
        /// the unset case.
        /// </summary>
        public int OuterPerCase { get; set; }
        public int NosPerOuter { get; set; }
        /// <summary>
        /// These four flags default to false, so an unfilled line reads as not batch-maintained,
        /// not part-numbered and not MRP-taxed rather than as unknown.
        /// </summary>
        public bool MaintainBatch { get; set; }
        public bool MaintainPartNo { get; set; }
        public bool MrpTax { get; set; }
        public bool MrpInclOfTax { get; set; }
        /// <summary>
        /// The three Ord values are independent of each other and of the rest of the line. A line
        /// never given an order keeps OrdSeries null and OrdVno and OrdFinYear at 0.
        /// </summary>
        public string OrdSeries { get; set; }
        public int OrdVno { get; set; }
        public int OrdFinYear { get; set; }
        public decimal OrderMrp { get; set; }
        public decimal OrderQty { get; set; }
        public decimal OrderRate { get; set; }
        public decimal OuterRate { get; set; }
        public decimal CaseRate { get; set; }
        public decimal BaseUnitRate { get; set; }
        public decimal BaseUnitQty { get; set; }
        /// <summary>
        /// Qty, BaseUnitQty, FreeQty and RplQty are decimal, but OuterQty and CaseQty are int, so
        /// the outer and case counts hold whole numbers only. Filling them from a decimal needs an
        /// explicit cast, which truncates toward zero: 2.7m becomes 2.
        /// </summary>
        public int OuterQty { get; set; }
        public int CaseQty { get; set; }
        public bool TaxableInclusiveOfScheme { get; set; }
        public bool MarginMismatch { get; set; }
        public decimal LandingCost { get; set; }
        public decimal FreeQty { get; set; }
        public decimal RplQty { get; set; }
        public int BatchId { get; set; }
        /// <summary>
        /// AddlDiscription stays null unless assigned, so string calls on an unfilled line throw
        /// NullReferenceException.
        /// </summary>
        public string AddlDiscription { get; set; }
        
        /// <summary>
        /// This empty constructor leaves every property at its type default. That lets code needing
        /// new T() or a public parameterless constructor create the type and fill it through the
        /// setters. The other empty constructors in this file behave the same way.
        /// </summary>
        public cnsSyncDownloadDeliveryNoteItemDetType()
        {
        }
        
    }
    /// <summary>
    /// Holds one ledger line of a delivery note's account section. Amount, ValueConverter and
    /// FinalAmount are three separately stored decimals, and no property derives FinalAmount from
    /// the other two, so any relation between them has to be applied by whoever fills the object.
    /// </summary>
    public class cnsSyncDownloadDeliveryNoteAccountDetailType
    {
        public int Slno { get; set; }
        public int LedgerId { get; set; }
        public decimal Amount { get; set; }
        public decimal ValueConverter { get; set; }
        public decimal FinalAmount { get; set; }
        public bool AcGridDat { get; set; }
        /// <summary>
        /// IsSurcharge is an int, not a bool, so it can hold values other than 0 and 1, and moving
        /// it to or from a bool such as AcGridDat needs an explicit comparison or conversion.
        /// </summary>
        public int IsSurcharge { get; set; }
        public int SurchargeParentLedger { get; set; }
        /// <summary>
        /// SurchargePercent holds whole numbers only. Assigning 2.5m needs an explicit cast and
        /// stores 2.
        /// </summary>
        public int SurchargePercent { get; set; }
        public cnsSyncDownloadDeliveryNoteAccountDetailType()
        {
        }
    }

    /// <summary>
    /// Holds a single int. Nothing in the type stops two instances from holding the same ConsoleId,
    /// and an unassigned one reads 0.
    /// </summary>
    public class cnsUploadMastersConsoleIdListType
    {
        public int ConsoleId { get; set; }
        public cnsUploadMastersConsoleIdListType()
        {
        }
    }

    /// <summary>
    /// Holds one customer's outstanding position: ledger id, name, one address line, overall credit
    /// limit and balance. No check ties Balance to OverallCreditLimit, so a balance above the limit
    /// is stored exactly as given.
    /// </summary>
    public class GetCollectionCustomerOutStandingType
    {
        public int LedgerId { get; set; }
        public string LedgerName { get; set; }
        public string Add1 { get; set; }
        public decimal OverallCreditLimit { get; set; }
        public decimal Balance { get; set; }
        public GetCollectionCustomerOutStandingType()
        {
        }
    }

    /// <summary>
    /// Holds one bill reference for a customer's outstanding list. balance, AdjAmt and BalAmt are
    /// three independent decimals, and IsAdjusted is a separate flag. Nothing here keeps BalAmt
    /// equal to balance minus AdjAmt or updates IsAdjusted, so callers must set them together:
    /// balance 500 with AdjAmt 200 stays inconsistent until BalAmt is set to 300.
    /// </summary>
    public class GetCollectionCustomerOutStandingBillRefType
    {
        public int LedgId { get; set; }
        public string Series { get; set; }
        public int Vno { get; set; }
        public int Finyear { get; set; }
        public int Trn { get; set; }
        /// <summary>
        /// ReferenceId is long while Vno, Finyear and Trn are int. Copying it into an int needs an
        /// explicit cast, which wraps in an unchecked context or throws OverflowException in a
        /// checked one for values above int.MaxValue.
        /// </summary>
        public long ReferenceId { get; set; }
        /// <summary>
        /// BillDate is text, so its format is whatever the producer wrote, and ordering rows by it
        /// compares characters, not calendar dates.
        /// </summary>
        public string BillDate { get; set; }
        /// <summary>
        /// The lowercase balance and BalAmt are different members. Case-sensitive mappers and
        /// serializers match balance only against that exact spelling.
        /// </summary>
        public decimal balance { get; set; }
        public decimal AdjAmt { get; set; }
        public decimal BalAmt { get; set; }
        public bool IsAdjusted { get; set; }
        public GetCollectionCustomerOutStandingBillRefType()
        {
        }
    }

    /// <summary>
    /// Holds one price-list row of codes, names, unit, Price, StockBalance and EANCode. The codes
    /// are strings, so leading zeros in ItemCode or EANCode are kept as given and no numeric check
    /// is applied.
    /// </summary>
    public class GetPriceListForPLUMachineType
    {
        public string ItemCode { get; set; }
        public string ThirdPartyName { get; set; }
        public string ItemName { get; set; }
        public string UnitCode { get; set; }
        public decimal Price { get; set; }
        public decimal StockBalance { get; set; }
        public string EANCode { get; set; }


        public GetPriceListForPLUMachineType()
        {
        }
    }

    /// <summary>
    /// Holds one report row of opening, inwards, outwards and closing quantity and value per item
    /// and batch. No code here checks that ClosingQty equals OpeningQty plus InwardsQty minus
    /// OutwardsQty. Opening 10, in 5 and out 3 shows closing 12 only if the producer stored 12.
    /// </summary>
    public class RptStockFlowBatchGodownWiseType
    {
        public int ItemId { get; set; }
        public string ItemName { get; set; }
        public int BatchId { get; set; }
        public string BatchName { get; set; }
        public string Discription { get; set; }
        public string ShortName { get; set; }
        /// <summary>
        /// StockValue and ClosingValue are separate decimals; neither is derived from the other or
        /// from the quantities.
        /// </summary>
        public decimal StockValue { get; set; }
        public decimal LastMrp { get; set; }
        public decimal OpeningQty { get; set; }
        public decimal OpeningValue { get; set; }
        public decimal InwardsQty { get; set; }
        public decimal InwardsValue { get; set; }
        public decimal OutwardsQty { get; set; }
        public decimal OutwardsValue { get; set; }
        public decimal ClosingQty { get; set; }
        public decimal ClosingValue { get; set; }

        public RptStockFlowBatchGodownWiseType()
        {
        }
    }
    /// <summary>
    /// Holds one line of an item ledger statement with inward, outward and running Balance per
    /// transaction. Vno is long here while most other types use int, so moving it into those needs
    /// an explicit cast.
    /// </summary>
    public class RptItemLedgerStatementGodownWiseType
    {
        public string TranDate { get; set; }
        public string TranName { get; set; }
        public string Series { get; set; }
        public long Vno { get; set; }
        public decimal Mrp { get; set; }
        public decimal InwardQty { get; set; }
        public decimal OutwardQty { get; set; }
        /// <summary>
        /// Balance is stored per row rather than computed, so sorting or filtering rows leaves each
        /// stored Balance unchanged.
        /// </summary>
        public decimal Balance { get; set; }
        /// <summary>
        /// IsFree and IsRpl are independent flags; nothing prevents both being true on the same
        /// row.
        /// </summary>
        public bool IsFree { get; set; }
        public bool IsRpl { get; set; }
        public int TrnId { get; set; }
        public int TrnTypeId { get; set; }

        public RptItemLedgerStatementGodownWiseType()
        {
        }
    }
    /// <summary>
    /// Has exactly the same twelve properties, names and types as
    /// RptItemLedgerStatementGodownWiseType but is a separate class. An instance of one can't be
    /// assigned to a variable of the other, and a change to one layout doesn't reach the other.
    /// </summary>
    public class RptItemLedgerStatementGodownBatchWiseType
    {
        public string TranDate { get; set; }
        public string TranName { get; set; }
        public string Series { get; set; }
        public long Vno { get; set; }
        public decimal Mrp { get; set; }
        public decimal InwardQty { get; set; }
        public decimal OutwardQty { get; set; }
        public decimal Balance { get; set; }
        public bool IsFree { get; set; }
        public bool IsRpl { get; set; }
        public int TrnId { get; set; }
        public int TrnTypeId { get; set; }

        public RptItemLedgerStatementGodownBatchWiseType()
        {
        }
    }
    /// <summary>
    /// Holds one row for a manufacturing voucher: series, number, date as text, source and
    /// destination godown names, and the creating and modifying user names. Only Vno is numeric.
    /// </summary>
    public class RptManufacturingVoucherStatType
    {
        public string Series { get; set; }
        public int Vno { get; set; }
        public string TransactionDate { get; set; }
        public string SourceGodown { get; set; }
        public string DestinationGodown { get; set; }
        public string CreatedBy { get; set; }
        public string ModifiedBy { get; set; }
        public RptManufacturingVoucherStatType()
        {
        }
    }

    /// <summary>
    /// Holds a purchase order number and date. PurchaseOrderDate is a non-nullable DateTime, so an
    /// order without a date reads DateTime.MinValue rather than null.
    /// </summary>
    public class EcomConnectorGetFullfilledOrdersType
    {
        public string PurchaseOrderNumber { get; set; }
        public DateTime PurchaseOrderDate { get; set; }
        public EcomConnectorGetFullfilledOrdersType()
        {
        }
    }
    /// <summary>
    /// Holds one item row for a godown-wise item list. ItemId is long here while some other item
    /// types use int.
    /// </summary>
    public class GetItemListGodownWiseType
    {
        public string ItemName { get; set; }
        public decimal MRP { get; set; }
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
        public string Discription { get; set; }
        public string ItemCatName { get; set; } 
        public bool TaxableInclusiveOfScheme { get; set; }
        public string LastPInputUnit { get; set; }
        public decimal LastPInputRate { get; set; }
        public decimal LastSInputRate { get; set; }
        /// <summary>
        /// LastPInputUnit and LastPInputUnit1 are two separate strings; nothing here copies one
        /// into the other.
        /// </summary>
        public string LastPInputUnit1 { get; set; }
        public bool AllowDecimal { get; set; }
        public string BillDate { get; set; }
        public string InvNo { get; set; }
        /// <summary>
        /// NoOfDays is a string, so arithmetic on it needs parsing first, and int.Parse throws
        /// FormatException on non-numeric or null-free-but-empty text.
        /// </summary>
        public string NoOfDays { get; set; }
        public GetItemListGodownWiseType()
        {
        }
    }

    /// <summary>
    /// Packs a price list name, godown name, ledger name and an item table into four strings at
    /// construction.
    /// </summary>
    public class EcommFetch_EcomConnectorGetSalesOrderItemDetType
    {
        public string PriceListName { get; set; }
        public string GodownName { get; set; }
        public string LedgerName { get; set; }
        public string ItemList { get; set; }

        /// <summary>
        /// The only constructor requires all four arguments, so new T() and code that needs a
        /// parameterless constructor can't create this type.
        /// </summary>
        public EcommFetch_EcomConnectorGetSalesOrderItemDetType(string _PriceListName,
             string _GodownName, string _LedgerName, DataTable _ItemList)
        {
            // A fresh HUtil is created on every construction and used only for the single
            // conversion below; it isn't kept on the instance.
            HUtil huTil = new HUtil();

            PriceListName = _PriceListName;
            GodownName = _GodownName;
            LedgerName = _LedgerName;
            // The conversion runs once, here. The DataTable itself isn't stored, so rows added or
            // changed afterwards don't appear in ItemList. Because the setter is public, ItemList
            // can later be replaced with any string.
            ItemList = huTil.DataTableToJSONWithJSONNet(_ItemList);
        }
    }

    /// <summary>
    /// Holds one salable item for a connector sales order: item master values, last purchase and
    /// sale input rates and units, selling and default rates, discount amount and percent, tax
    /// percent, MRP excluding tax and a Quantity.
    /// </summary>
    public class EcomConnectorGetSalesOrderItemDetType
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
        /// DiscountAmt and DiscountPer are stored separately, and nothing here derives one from the
        /// other.
        /// </summary>
        public decimal DiscountAmt { get; set; }
        public decimal DiscountPer { get; set; }
        public bool AllowDecimal { get; set; }
        public decimal Cost { get; set; }
        public decimal TaxPer { get; set; }
        /// <summary>
        /// MrpExclOfTax is stored, not computed from Mrp and TaxPer, so the two can disagree if
        /// only one is updated.
        /// </summary>
        public decimal MrpExclOfTax { get; set; }
        public string Discription { get; set; }
        public decimal LastPurchaseRate { get; set; }
        public bool IsService { get; set; }
        public decimal Quantity { get; set; }
        public EcomConnectorGetSalesOrderItemDetType()
        {
        }
    }
    /// <summary>
    /// Its only constructor takes a DataTable of orders and keeps just the string
    /// HUtil.DataTableToJSONWithJSONNet returns in OrderList. The table isn't retained, so edits
    /// made to it after construction don't reach OrderList.
    /// </summary>
    public class EcommFetch_EcomConnectorGetSalesOrderStatusType
    {
        public string OrderList { get; set; }
        public EcommFetch_EcomConnectorGetSalesOrderStatusType(DataTable _OrderList)
        {
            // One HUtil per construction, used only for this conversion and then dropped.
            HUtil huTil = new HUtil();
            OrderList = huTil.DataTableToJSONWithJSONNet(_OrderList);
        }

    }

    /// <summary>
    /// Pairs an order number string with an int SalesOrderId. SalesOrderId reads 0 until assigned,
    /// so an unset pair and one assigned 0 look the same.
    /// </summary>
    public class EcomConnectorGetSalesOrderStatusType
    {
        public string EccomOrderNumber { get; set; }
        public int SalesOrderId { get; set; }
        public EcomConnectorGetSalesOrderStatusType()
        {
        }
    }

    /// <summary>
    /// Holds one tax component row of an item on a credit note: ids, name, hash string, assessable
    /// formula, percentages, assessable and computed amounts, role flags, and ledger and account
    /// head ids. AssesableValueFormula is plain text; nothing here evaluates it or recomputes
    /// AssesableAmount or ComputedAmount from the percentages.
    /// </summary>
    public class GetCreditNoteItemTaxConfDataType
    {
        public int TaxComponentSlNo { get; set; }
        public int ItemId { get; set; }
        public int ItemSlno { get; set; }
        public int TaxComponentId { get; set; }
        public string TaxComponentName { get; set; }
        public string TaxComponentHashString { get; set; }
        public string AssesableValueFormula { get; set; }
        public decimal AssesablePercentage { get; set; }
        public decimal ComponentPercentage { get; set; }
        public decimal AssesableAmount { get; set; }
        public decimal ComputedAmount { get; set; }
        public bool IsBaseTax { get; set; }
        public bool IsTax { get; set; }
        public bool IsLedger { get; set; }
        public bool IsDisplayed { get; set; }
        public int LedgerId { get; set; }
        public int AccountHeadId { get; set; }
        /// <summary>
        /// ItemId1 and ItemSlno1 are separate ints from ItemId and ItemSlno, and nothing keeps the
        /// pairs equal.
        /// </summary>
        public int ItemId1 { get; set; }
        public int ItemSlno1 { get; set; }
        public GetCreditNoteItemTaxConfDataType()
        {

        }
    }
    /// <summary>
    /// Has the same nineteen properties, names and types as GetCreditNoteItemTaxConfDataType. The
    /// compiler treats the two as unrelated, so copying between them goes property by property or
    /// through a mapper.
    /// </summary>
    public class GetDebitNoteItemTaxConfDataType
    {
        public int TaxComponentSlNo { get; set; }
        public int ItemId { get; set; }
        public int ItemSlno { get; set; }
        public int TaxComponentId { get; set; }
        public string TaxComponentName { get; set; }
        public string TaxComponentHashString { get; set; }
        public string AssesableValueFormula { get; set; }
        public decimal AssesablePercentage { get; set; }
        public decimal ComponentPercentage { get; set; }
        public decimal AssesableAmount { get; set; }
        public decimal ComputedAmount { get; set; }
        public bool IsBaseTax { get; set; }
        public bool IsTax { get; set; }
        public bool IsLedger { get; set; }
        public bool IsDisplayed { get; set; }
        public int LedgerId { get; set; }
        public int AccountHeadId { get; set; }
        public int ItemId1 { get; set; }
        public int ItemSlno1 { get; set; }
        public GetDebitNoteItemTaxConfDataType()
        {

        }
    }
    /// <summary>
    /// Same nineteen-property tax component layout again; a column added to one of these types must
    /// be added separately to each one that should carry it.
    /// </summary>
    public class GetGoodsReceiptItemTaxConfDataType
    {
        public int TaxComponentSlNo { get; set; }
        public int ItemId { get; set; }
        public int ItemSlno { get; set; }
        public int TaxComponentId { get; set; }
        public string TaxComponentName { get; set; }
        public string TaxComponentHashString { get; set; }
        public string AssesableValueFormula { get; set; }
        public decimal AssesablePercentage { get; set; }
        public decimal ComponentPercentage { get; set; }
        public decimal AssesableAmount { get; set; }
        public decimal ComputedAmount { get; set; }
        public bool IsBaseTax { get; set; }
        public bool IsTax { get; set; }
        public bool IsLedger { get; set; }
        public bool IsDisplayed { get; set; }
        public int LedgerId { get; set; }
        public int AccountHeadId { get; set; }
        public int ItemId1 { get; set; }
        public int ItemSlno1 { get; set; }
        public GetGoodsReceiptItemTaxConfDataType()
        {

        }
    }

    /// <summary>
    /// Same nineteen-property tax component layout, independent of the others; a renamed property
    /// here is not renamed elsewhere.
    /// </summary>
    public class GetDeliveryNoteItemTaxConfDataType
    {
        public int TaxComponentSlNo { get; set; }
        public int ItemId { get; set; }
        public int ItemSlno { get; set; }
        public int TaxComponentId { get; set; }
        public string TaxComponentName { get; set; }
        public string TaxComponentHashString { get; set; }
        public string AssesableValueFormula { get; set; }
        public decimal AssesablePercentage { get; set; }
        public decimal ComponentPercentage { get; set; }
        public decimal AssesableAmount { get; set; }
        public decimal ComputedAmount { get; set; }
        public bool IsBaseTax { get; set; }
        public bool IsTax { get; set; }
        public bool IsLedger { get; set; }
        public bool IsDisplayed { get; set; }
        public int LedgerId { get; set; }
        public int AccountHeadId { get; set; }
        public int ItemId1 { get; set; }
        public int ItemSlno1 { get; set; }
        public GetDeliveryNoteItemTaxConfDataType()
        {

        }
    }


    /// <summary>
    /// Same nineteen-property tax component layout as a distinct class.
    /// </summary>
    public class GetPurchaseOrderItemTaxConfDataType
    {
        public int TaxComponentSlNo { get; set; }
        public int ItemId { get; set; }
        public int ItemSlno { get; set; }
        public int TaxComponentId { get; set; }
        public string TaxComponentName { get; set; }
        public string TaxComponentHashString { get; set; }
        public string AssesableValueFormula { get; set; }
        public decimal AssesablePercentage { get; set; }
        public decimal ComponentPercentage { get; set; }
        public decimal AssesableAmount { get; set; }
        public decimal ComputedAmount { get; set; }
        public bool IsBaseTax { get; set; }
        public bool IsTax { get; set; }
        public bool IsLedger { get; set; }
        public bool IsDisplayed { get; set; }
        public int LedgerId { get; set; }
        public int AccountHeadId { get; set; }
        public int ItemId1 { get; set; }
        public int ItemSlno1 { get; set; }
        public GetPurchaseOrderItemTaxConfDataType()
        {

        }
    }
    /// <summary>
    /// Same nineteen-property tax component layout as a distinct class; a method taking one of
    /// these types won't accept this one.
    /// </summary>
    public class GetPurchaseItemTaxConfDataType
    {
        public int TaxComponentSlNo { get; set; }
        public int ItemId { get; set; }
        public int ItemSlno { get; set; }
        public int TaxComponentId { get; set; }
        public string TaxComponentName { get; set; }
        public string TaxComponentHashString { get; set; }
        public string AssesableValueFormula { get; set; }
        public decimal AssesablePercentage { get; set; }
        public decimal ComponentPercentage { get; set; }
        public decimal AssesableAmount { get; set; }
        public decimal ComputedAmount { get; set; }
        public bool IsBaseTax { get; set; }
        public bool IsTax { get; set; }
        public bool IsLedger { get; set; }
        public bool IsDisplayed { get; set; }
        public int LedgerId { get; set; }
        public int AccountHeadId { get; set; }
        public int ItemId1 { get; set; }
        public int ItemSlno1 { get; set; }
        public GetPurchaseItemTaxConfDataType()
        {

        }
    }

    /// <summary>
    /// Same nineteen-property tax component layout as a distinct class.
    /// </summary>
    public class GetSalesOrderItemTaxConfDataType
    {
        public int TaxComponentSlNo { get; set; }
        public int ItemId { get; set; }
        public int ItemSlno { get; set; }
        public int TaxComponentId { get; set; }
        public string TaxComponentName { get; set; }
        public string TaxComponentHashString { get; set; }
        public string AssesableValueFormula { get; set; }
        public decimal AssesablePercentage { get; set; }
        public decimal ComponentPercentage { get; set; }
        public decimal AssesableAmount { get; set; }
        public decimal ComputedAmount { get; set; }
        public bool IsBaseTax { get; set; }
        public bool IsTax { get; set; }
        public bool IsLedger { get; set; }
        public bool IsDisplayed { get; set; }
        public int LedgerId { get; set; }
        public int AccountHeadId { get; set; }
        public int ItemId1 { get; set; }
        public int ItemSlno1 { get; set; }
        public GetSalesOrderItemTaxConfDataType()
        {

        }
    }



    /// <summary>
    /// Same nineteen-property tax component layout as a distinct class.
    /// </summary>
    public class GetSalesItemTaxConfDataType
    {
        public int TaxComponentSlNo { get; set; }
        public int ItemId { get; set; }
        public int ItemSlno { get; set; }
        public int TaxComponentId { get; set; }
        public string TaxComponentName { get; set; }
        public string TaxComponentHashString { get; set; }
        public string AssesableValueFormula { get; set; }
        public decimal AssesablePercentage { get; set; }
        public decimal ComponentPercentage { get; set; }
        public decimal AssesableAmount { get; set; }
        public decimal ComputedAmount { get; set; }
        public bool IsBaseTax { get; set; }
        public bool IsTax { get; set; }
        public bool IsLedger { get; set; }
        public bool IsDisplayed { get; set; }
        public int LedgerId { get; set; }
        public int AccountHeadId { get; set; }
        public int ItemId1 { get; set; }
        public int ItemSlno1 { get; set; }
        public GetSalesItemTaxConfDataType()
        {

        }
    }

    /// <summary>
    /// Holds one sales order cart item. It has every property of
    /// EcomConnectorGetSalesOrderItemDetType, with ItemId as int instead of long, plus the chosen
    /// unit, rate, discount and scheme percent and amount, free quantity and a cart id. The
    /// cart-side DiscountPercent and DiscountAmount are separate from the item-side DiscountPer and
    /// DiscountAmt, and nothing here syncs them.
    /// </summary>
    public class GetSalableItemDETOrderCartType
    {
        public string ItemName { get; set; }
        public decimal Mrp { get; set; }
        public decimal StockBalance { get; set; }
        /// <summary>
        /// Filling this int ItemId from a long one needs an explicit cast, which wraps or throws
        /// above int.MaxValue depending on checked context.
        /// </summary>
        public int ItemId { get; set; }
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
        public decimal DiscountAmt { get; set; }
        public decimal DiscountPer { get; set; }
        public bool AllowDecimal { get; set; }
        public decimal Cost { get; set; }
        public decimal TaxPer { get; set; }
        public decimal MrpExclOfTax { get; set; }
        public string Discription { get; set; }
        public decimal LastPurchaseRate { get; set; }
        public bool IsService { get; set; }
        public string SelectedUnit { get; set; }
        public decimal Quantity { get; set; }
        public decimal Rate { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal SchemePercent { get; set; }
        public decimal SchemeAmount { get; set; }
        public decimal FreeQty { get; set; }
        /// <summary>
        /// Neither cart type holds a reference to the other, so pairing a cart item with its rows
        /// in GetItemTaxConfigurationOrderCartListType can only go through equal values such as
        /// this id.
        /// </summary>
        public int SalesOrderItemCartId {  get; set; }
        public GetSalableItemDETOrderCartType()
        {

        }
    }
    /// <summary>
    /// Uses the first seventeen properties of the nineteen-property tax component layout but
    /// replaces ItemId1 and ItemSlno1 with SalesOrderItemCartId. It can't be filled by copying one
    /// of those types wholesale.
    /// </summary>
    public class GetItemTaxConfigurationOrderCartListType
    {
        public int TaxComponentSlNo { get; set; }
        public int ItemId { get; set; }
        public int ItemSlno { get; set; }
        public int TaxComponentId { get; set; }
        public string TaxComponentName { get; set; }
        public string TaxComponentHashString { get; set; }
        public string AssesableValueFormula { get; set; }
        public decimal AssesablePercentage { get; set; }
        public decimal ComponentPercentage { get; set; }
        public decimal AssesableAmount { get; set; }
        public decimal ComputedAmount { get; set; }
        public bool IsBaseTax { get; set; }
        public bool IsTax { get; set; }
        public bool IsLedger { get; set; }
        public bool IsDisplayed { get; set; }
        public int LedgerId { get; set; }
        public int AccountHeadId { get; set; }
        public int SalesOrderItemCartId { get; set; }
        public GetItemTaxConfigurationOrderCartListType()
        {

        }
    }

    /// <summary>
    /// Holds a sales invoice header for e-invoicing: buyer name, GSTIN, four address lines,
    /// pincode, state code, contact details, series, number, date, totals, document id and a
    /// separate ship-to block.
    /// </summary>
    public class EInvoiceGetSalesInvoiceHeaderType
    {
        public string LedgerName { get; set; }
        public string GSTIN { get; set; }
        public string Add1 { get; set; }
        public string Add2 { get; set; }
        public string Add3 { get; set; }
        public string Add4 { get; set; }
        public string Pincode { get; set; }
        public string StateCode { get; set; }
        public string Mobile { get; set; }
        public string EmailId { get; set; }
        public string Series { get; set; }
        public int Vno { get; set; }
        /// <summary>
        /// Billdate is a non-nullable DateTime, so an unset header carries DateTime.MinValue.
        /// </summary>
        public DateTime Billdate { get; set; }
        public decimal GrandTotal { get; set; }
        public long DocId { get; set; }
        public string FormType { get; set; }
        public decimal OtherCharges { get; set; }
        public decimal OtherDiscounts { get; set; }
        public string LedgerShortName { get; set; }
        public decimal LineSchemeTotalAmt { get; set; }
        public int BillingAddressId { get; set; }
        /// <summary>
        /// ShipBillStcd is an int while StateCode is a string. Copying between them needs parsing
        /// or formatting, and int.Parse throws FormatException on non-numeric text.
        /// </summary>
        public int ShipBillStcd { get; set; }
        /// <summary>
        /// The ship-to strings start as empty strings instead of null, so string calls on an
        /// unassigned one don't throw. Add1 to Add4 and the other main strings start null instead.
        /// </summary>
        public string ShipBillName { get; set; } = "";
        public string ShipBillAdd1 { get; set; } = "";
        public string ShipBillAdd2 { get; set; } = "";
        public string ShipBillAdd3 { get; set; } = "";
        public string ShipBillAdd4 { get; set; } = "";
        public string ShipBillPh { get; set; } = "";
        public string ShipBillGSTIN { get; set; } = "";
        public string ShipPincode { get; set; } = "";
        public string ShipEmailId { get; set; } = "";
        public EInvoiceGetSalesInvoiceHeaderType()
        {
        }
    }

}
