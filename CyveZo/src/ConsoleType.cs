/*
 * Declares plain property bags that carry master rows, sync rules, approvals and lookup results,
 * with no behavior beyond storing values. Most master row types end in an int ConsoleId. The
 * mapping and per-item detail rows do not have one: price list mapping, fixed and regular price
 * list data, scheme data and user special rights. cnsSave_Master, cnsUpdate_MasterConsoleId and
 * cnsSaveRegistrationApproval take a DataTable in their constructors and keep only the string that
 * HUtil.DataTableToJSONWithJSONNet returns for it, in BulkData. Every property is an
 * auto-property, so anything left unset keeps its type default: 0, false, null or
 * default(DateTime).
 */
using System;
using System.Data;

namespace CyveZo
{
    /// <summary>
    /// Customer category row. ParentCode is typed int, unlike the string CustCatCode, so any parent
    /// reference it holds is numeric and reads as 0 when the row is built without it.
    /// </summary>
    public class cnsUploadMastersType_CustCat
    {
        public int CustCatId { get; set; }
        public string CustCatCode { get; set; }
        public string CustCatName { get; set; }
        public int ParentCode { get; set; }
        public int ConsoleId { get; set; }
    }
    /// <summary>
    /// Has the same five-field shape as the customer category row: a numeric id, string code and
    /// name, an int ParentCode and ConsoleId.
    /// </summary>
    public class cnsUploadMastersType_CustGroup
    {
        public int CustGroupID { get; set; }
        public string CustGroupCode { get; set; }
        public string CustGroupName { get; set; }
        public int ParentCode { get; set; }
        public int ConsoleId { get; set; }
    }

    /// <summary>
    /// Ledger row. ledgerId and SurchargeParentLedger are long, while the references to category,
    /// group, area, route, state and account head are int.
    /// </summary>
    public class cnsUploadMastersType_Ledger
    {
        public long ledgerId { get; set; }
        public string LedgerCode { get; set; }
        public string LedgerName { get; set; }
        public string LedgerShortName { get; set; }
        public string LedgerThirdPartyName { get; set; }
        public int AccountHeadId { get; set; }
        public string Add1 { get; set; }
        public string Add2 { get; set; }
        public string Add3 { get; set; }
        public string Add4 { get; set; }
        public int StateId { get; set; }
        public string LandMark { get; set; }
        public string PinCode { get; set; }
        public string ContPerson { get; set; }
        public string Mobile { get; set; }
        public string Phone { get; set; }
        public string EmailId { get; set; }
        public string TinNo { get; set; }
        public string GSTIN { get; set; }
        public string FoodLicNo { get; set; }
        public string DrugLicNo { get; set; }
        public string CstNo { get; set; }
        public string PanNo { get; set; }
        public string PrivilageCardCode { get; set; }
        public int CustCatId { get; set; }
        public int CustGroupID { get; set; }
        public int AreaId { get; set; }
        public int RouteId { get; set; }
        public int EmplCatId { get; set; }
        /// <summary>
        /// The credit limits are decimal, while BillWiseCreditDays and MaxNoOfPendingBills are int.
        /// All of them read as 0 when the row is built without them.
        /// </summary>
        public decimal BillWiseCreditLimit { get; set; }
        public int BillWiseCreditDays { get; set; }
        public decimal OverallCreditLimit { get; set; }
        public int MaxNoOfPendingBills { get; set; }
        public bool SeriesWiseBlocking { get; set; }
        public bool IsActive { get; set; }
        public bool IsSpecial { get; set; }
        public bool IsInterState { get; set; }
        public bool IsBranch { get; set; }
        public bool IsVatOnMrp { get; set; }
        public bool IsForm45 { get; set; }
        public bool IsTaxExempted { get; set; }
        public bool IsGSTRegistered { get; set; }
        public string SalesBillSeries { get; set; }
        public string PurchaseBillSeries { get; set; }
        public decimal PrivilagePointsBalance { get; set; }
        public bool IsCustomer { get; set; }
        public bool IsSupplier { get; set; }
        public bool IsEmployee { get; set; }
        public bool ShowInTransactionVouchers { get; set; }
        public bool ShowInPurchaseVch { get; set; }
        public bool ShowInSalesVch { get; set; }
        public bool ShowInCreditNoteVch { get; set; }
        public bool ShowInDebitNoteVch { get; set; }
        public string PartyBankName { get; set; }
        public string PartyBankIFSC { get; set; }
        public string PartyBankAccNo { get; set; }
        public bool IsSurcharge { get; set; }
        /// <summary>
        /// Typed long, the same width as ledgerId, so a ledger id can be stored here without
        /// narrowing.
        /// </summary>
        public long SurchargeParentLedger { get; set; }
        public decimal SurchargePercent { get; set; }
        public decimal PrivilagePointsOpnBalance { get; set; }
        public string ConnectedBankingAccNo { get; set; }
        public int ConsoleId { get; set; }
    }

    /// <summary>
    /// Item category row with the same five-field shape as the customer category row.
    /// </summary>
    public class cnsUploadMastersType_ItemCat
    {
        public int ItemCatId { get; set; }
        public string ItemCatCode { get; set; }
        public string ItemCatName { get; set; }
        public int ParentCode { get; set; }
        public int ConsoleId { get; set; }
    }

    public class cnsUploadMastersType_ItemGroup
    {
        public int ItemGroupId { get; set; }
        public string ItemGroupCode { get; set; }
        public string ItemGroupName { get; set; }
        public int ParentCode { get; set; }
        public int ConsoleId { get; set; }
    }

    /// <summary>
    /// Item row. ItemId is Int64 here, but FixedPriceListData, RegularPriceListData and SchemeData
    /// hold ItemId as Int32. An id copied into those rows must fit an int: 2147483647 fits,
    /// 2147483648 does not.
    /// </summary>
    public class cnsUploadMastersType_Item
    {
        public Int64 ItemId { get; set; }
        public string Itemcode { get; set; }
        public string ItemName { get; set; }
        public string ShortName { get; set; }
        public string PrintName { get; set; }
        public string ThirdPartyName { get; set; }
        public string Discription { get; set; }
        public int ItemGroupId { get; set; }
        public int ItemCatId { get; set; }
        public int TaxGrpId { get; set; }
        public int TaxConfId { get; set; }
        public int UnitId { get; set; }
        public decimal NetWeight { get; set; }
        public bool IsDrug { get; set; }
        public bool IsActive { get; set; }
        public bool IsBlocked { get; set; }
        public bool IsRawMaterial { get; set; }
        public decimal Mrp { get; set; }
        public decimal SalesMargin { get; set; }
        public decimal MarginOnMrp { get; set; }
        public decimal MinOrderQty { get; set; }
        public bool MrpTax { get; set; }
        public bool MrpIncTax { get; set; }
        public bool MaintainBatch { get; set; }
        public bool MaintainPartNo { get; set; }
        public bool IsSemiProcessed { get; set; }
        public bool IsFxdPriceList { get; set; }
        /// <summary>
        /// OuterPerCase and NosPerOuter are int, so they hold whole counts only. NetWeight, Mrp and
        /// MinOrderQty are decimal.
        /// </summary>
        public int OuterPerCase { get; set; }
        public int NosPerOuter { get; set; }
        public bool IsService { get; set; }
        public string EANCode { get; set; }
        public bool UseEANForScanning { get; set; }
        public decimal MaximumStock { get; set; }
        public bool IsTaxExempt { get; set; }
        public bool IsNonGST { get; set; }
        public string HSNCode { get; set; }
        public bool IsReverseCharge { get; set; }
        public int ConsoleId { get; set; }
    }

    /// <summary>
    /// Screen row: an int Id plus ScreenName and Alias strings.
    /// </summary>
    public class cnsUploadMastersType_Screen
    {
        public int Id { get; set; }
        public string ScreenName { get; set; }
        public string Alias { get; set; }
        public int ConsoleId { get; set; }
    }
    /// <summary>
    /// Each parameter carries a single bool ParVal, so its value is on or off. The field list is
    /// identical to cnsUploadMastersType_CompanyConfiguration.
    /// </summary>
    public class cnsUploadMastersType_SpecialRightsParameters
    {
        public int Id { get; set; }
        public string Parameter { get; set; }
        public bool ParVal { get; set; }
        public string Discription { get; set; }
        public int ConsoleId { get; set; }
    }

    /// <summary>
    /// Links a user to a special right by int ids with a bool value. Unlike the master rows it has
    /// no ConsoleId.
    /// </summary>
    public class cnsUploadMastersType_UserSpecialRights
    {
        public int Id { get; set; }
        public int UserId { get; set; }
        public int SplRightId { get; set; }
        public bool ParVal { get; set; }
    }
    /// <summary>
    /// Price list header. Discount is held as both a percent and an amount, in separate decimals
    /// that each default to 0.
    /// </summary>
    public class cnsUploadMastersType_PriceList
    {
        public int PriceListId { get; set; }
        public string PriceListCode { get; set; }
        public string PriceListName { get; set; }
        public decimal IncDcrPercent { get; set; }
        public bool IsIncr { get; set; }
        public bool FixedPriceList { get; set; }
        public decimal DiscountPercent { get; set; }
        public decimal DiscountAmount { get; set; }
        public string ListName { get; set; }
        public bool IsActive { get; set; }
        public int ConsoleId { get; set; }
    }
    /// <summary>
    /// Three Int32 ids and no ConsoleId, so the row stores only the link between a price level, a
    /// customer category and a price list.
    /// </summary>
    public class cnsUploadMastersType_PriceListMapping
    {
        public Int32 PriceLevelId { get; set; }
        public Int32 CustCatId { get; set; }
        public Int32 PriceListId { get; set; }
    }
    /// <summary>
    /// Points fields are decimal, while PointValidity is a whole Int32 count.
    /// </summary>
    public class cnsUploadMastersType_RewardSlab
    {
        public Int32 RewardSlabId { get; set; }
        public Int32 CustCatID { get; set; }
        public decimal PointsPer100 { get; set; }
        public decimal PointValue { get; set; }
        public Int32 PointValidity { get; set; }
        public bool IsActive { get; set; }
        public int ConsoleId { get; set; }
    }
    /// <summary>
    /// Per-item rate and discount for a price list, keyed by the Int32 pair PListId and ItemId.
    /// </summary>
    public class cnsUploadMastersType_FixedPriceListData
    {
        public Int32 PListId { get; set; }
        public Int32 ItemId { get; set; }
        public decimal Rate { get; set; }
        public decimal DiscPercent { get; set; }
        public decimal DiscAmt { get; set; }
    }
    /// <summary>
    /// Same fields as the fixed price list row plus an Mrp decimal.
    /// </summary>
    public class cnsUploadMastersType_RegularPriceListData
    {
        public Int32 PListId { get; set; }
        public Int32 ItemId { get; set; }
        public decimal Mrp { get; set; }
        public decimal Rate { get; set; }
        public decimal DiscPercent { get; set; }
        public decimal DiscAmt { get; set; }
    }
    public class cnsUploadMastersType_CompanyConfiguration
    {
        public int Id { get; set; }
        public string Parameter { get; set; }
        public bool ParVal { get; set; }
        public string Discription { get; set; }
        public int ConsoleId { get; set; }
    }
    /// <summary>
    /// Scheme header. SchemeId is Int64 here but Int32 in cnsUploadMastersType_SchemeData. Begin
    /// and end dates left unset read as default(DateTime), 0001-01-01.
    /// </summary>
    public class cnsUploadMastersType_Scheme
    {
        public Int64 SchemeId { get; set; }
        public string SchemeName { get; set; }
        public DateTime SchemeBeginDate { get; set; }
        public DateTime SchemeEndDate { get; set; }
        public bool IsActive { get; set; }
        public bool IsGroupScheme { get; set; }
        public int ConsoleId { get; set; }
    }
    /// <summary>
    /// Scheme detail row. It carries its own SchBeginDate and SchEndDate besides the header dates.
    /// Amount and quantity bounds are decimal, while FreeQty and ApplySchemeInMultiples are Int32.
    /// </summary>
    public class cnsUploadMastersType_SchemeData
    {
        public Int32 SchemeId { get; set; }
        public Int32 ItemId { get; set; }
        public Int32 CustCat { get; set; }
        public decimal MinEligAmt { get; set; }
        public decimal MaxEligAmt { get; set; }
        public decimal MinEligQty { get; set; }
        public decimal MaxEligQty { get; set; }
        public bool OnQty { get; set; }
        public decimal DiscPer { get; set; }
        public decimal DiscAmt { get; set; }
        public decimal DiscAmtPerUnit { get; set; }
        public Int32 FreeQty { get; set; }
        public Int32 FreeProdId { get; set; }
        public DateTime SchBeginDate { get; set; }
        public DateTime SchEndDate { get; set; }
        public decimal SchQtyBudget { get; set; }
        public decimal SchAmtBudget { get; set; }
        public Int32 ApplySchemeInMultiples { get; set; }
    }
    /// <summary>
    /// Save request holding a destination, procedure name, data type label and the serialized rows.
    /// </summary>
    public class cnsSave_Master
    {
        public string Destination { get; set; }
        public string ProcedureName { get; set; }
        public string BulkDataType { get; set; }
        public string BulkData { get; set; }
        /// <summary>
        /// Declaring the four-argument constructor removes the language's implicit parameterless
        /// one. This empty constructor keeps new cnsSave_Master() and object initializers working,
        /// with all four strings left null.
        /// </summary>
        public cnsSave_Master()
        {

        }
        public cnsSave_Master(string _Destination, string _ProcedureName, string _BulkDataType, DataTable _ItemDet)
        {
            // A new HUtil is created on every construction. The table is converted once here, and
            // BulkData keeps the resulting string, so later edits to the DataTable do not reach
            // it.
            var b = new HUtil();
            Destination = _Destination;
            ProcedureName = _ProcedureName;
            BulkDataType = _BulkDataType;
            BulkData = b.DataTableToJSONWithJSONNet(_ItemDet);
        }
    }
    /// <summary>
    /// Pairs a view name with rows serialized into BulkData.
    /// </summary>
    public class cnsUpdate_MasterConsoleId
    {
        public string ViewName { get; set; }
        public string BulkData { get; set; }
        /// <summary>
        /// Kept so the type can still be built without arguments; both strings then start null.
        /// </summary>
        public cnsUpdate_MasterConsoleId()
        {

        }
        /// <summary>
        /// Same pattern as cnsSave_Master: ViewName is assigned directly, and the table is turned
        /// into a string once at construction.
        /// </summary>
        public cnsUpdate_MasterConsoleId(string _ViewName, DataTable _ItemDet)
        {
            var b = new HUtil();
            ViewName = _ViewName;
            BulkData = b.DataTableToJSONWithJSONNet(_ItemDet);
        }
    }
    /// <summary>
    /// Unlike the other request wrappers, this one has no DataTable and no serialization; it holds
    /// three plain values.
    /// </summary>
    public class cnsUpdate_TransactionsClientTransactionId
    {
        public string ViewName { get; set; }
        public int TrnId { get; set; }
        public int ClientTransactionId { get; set; }
        public cnsUpdate_TransactionsClientTransactionId()
        {

        }
        /// <summary>
        /// Assigns the three arguments as given, with no checks on the ids.
        /// </summary>
        public cnsUpdate_TransactionsClientTransactionId(string _ViewName,int _TrnId, int _ClientTransactionId)
        {
            ViewName = _ViewName;
            TrnId = _TrnId;
            ClientTransactionId = _ClientTransactionId;
        }
    }
    /// <summary>
    /// Carries only a ConsoleId.
    /// </summary>
    public class cnsMasterConsoleIdType
    {
        public int ConsoleId { get; set; }
    }
    /// <summary>
    /// Sync rule with separate Upload and Download flags. Both are false unless set.
    /// </summary>
    public class cnsGetRegistrationSyncRulesType
    {
        public int SyncRuleId { get; set; }
        public string SyncRuleName { get; set; }
        public string SyncRuleDescription { get; set; }
        public bool Upload { get; set; }
        public bool Download { get; set; }
        public Int32 RegistrationId { get; set; }
    }
    /// <summary>
    /// Approval request for one RegistrationId with an IsApproved flag and serialized rows.
    /// </summary>
    public class cnsSaveRegistrationApproval
    {
        public int RegistrationId { get; set; }
        public bool IsApproved { get; set; }
        public string BulkData { get; set; }

        public cnsSaveRegistrationApproval()
        {

        }
        /// <summary>
        /// Follows the cnsSave_Master pattern: the two scalars are stored as given and the
        /// DataTable becomes the BulkData string once, here.
        /// </summary>
        public cnsSaveRegistrationApproval(int _RegistrationId, bool _IsApproved, DataTable _BulkData)
        {
            var b = new HUtil();
            RegistrationId = _RegistrationId;
            IsApproved = _IsApproved;
            BulkData = b.DataTableToJSONWithJSONNet(_BulkData);
        }
    }
    /// <summary>
    /// Two strings and an Int32 RegistrationId.
    /// </summary>
    public class GetConsoleAuthInfoType
    {
        public String AuthEmail { get; set; }
        public String ConsoleDB { get; set; }
        public Int32 RegistrationId { get; set; }
    }
    /// <summary>
    /// Pairs a row Id with a ConsoleId.
    /// </summary>
    public class cnsMasterConsoleIdReturnType
    {
        public int Id { get; set; }
        public int ConsoleId { get; set; }
    }
    /// <summary>
    /// BillDate is a string, not a DateTime, so this type does no date parsing. Qty is decimal, and
    /// AllowDecimal is a separate flag.
    /// </summary>
    public class GetDrItemListInvoiceWisePreviousYrType
    {
        public string ItemName { get; set; }
        public decimal MRP { get; set; }
        public decimal Qty { get; set; }
        public string InvNo { get; set; }
        public string BillDate { get; set; }
        public int ItemId { get; set; }
        public int ItemBaseUnitId { get; set; }
        public string ItemBaseUnitName { get; set; }
        public string Unit { get; set; }
        public int ItemTaxConfId { get; set; }
        public decimal SalesMargin { get; set; }
        public decimal MarginOnMrp { get; set; }
        public int OuterPerCase { get; set; }
        public int NosPerOuter { get; set; }
        public bool MaintainBatch { get; set; }
        public bool MaintainPartNo { get; set; }
        public bool MrpTax { get; set; }
        public bool MrpInclOfTax { get; set; }
        public decimal InputRate { get; set; }
        public decimal SchemeAmt { get; set; }
        public string Series { get; set; }
        public int Vno { get; set; }
        public int FinYear { get; set; }
        public string ListName { get; set; }
        public string Itemcode { get; set; }
        public int NoDays { get; set; }
        public bool AllowDecimal { get; set; }
        public string SupInvNo { get; set; }
        public int BatchId { get; set; }
    }
    /// <summary>
    /// SalesId is Int64 and Amount is decimal, with VchNo and LedgerName kept as strings.
    /// </summary>
    public class GetPaymentTerminalInitiationDataType
    {
        public Int64 SalesId { get; set; }
        public string VchNo { get; set; }
        public decimal Amount { get; set; }
        public string LedgerName { get; set; }        
    }
}
