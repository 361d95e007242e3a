/*
 * Bundles the data for save requests into flat objects. Each holds a master structure stored as
 * given, plus detail DataTables turned into JSON strings by HUtil.DataTableToJSONWithJSONNet. The
 * voucher types (purchase, goods receipt, sales, delivery note, orders, credit and debit notes,
 * journals, manufacturing, receipts, payments, schemes, loading sheets and compositions) follow
 * one pattern: the constructor keeps the master and converts each table once, and this file has no
 * reverse conversion. The report configuration, price list link, password, console, mobile sync,
 * cash statement, stock adjustment and bulk import objects carry ids, names, dates or a SaveMode
 * string next to any converted tables. All classes can be created without arguments, which leaves
 * properties at their initial values.
 */
using System;
using System.Data;

namespace CyveZo
{
    /// <summary>
    /// Purchase save request: the SavePurchase master plus three detail tables held as JSON text.
    /// </summary>
    public class Save_PurchaseObject
    {
        public SavePurchase PurchaseMaster { get; set; }
        /// <summary>
        /// Holds the JSON string returned by HUtil for the item table, not a DataTable.
        /// </summary>
        public string ItemDet { get; set; }
        public string ItemTaxDet { get; set; }
        public string PurchAccDet { get; set; }

        public Save_PurchaseObject() { }
        /// <summary>
        /// Stores PrchSrct unchanged and converts the item, item tax and account tables in that
        /// order. The strings are produced here, so later edits to the DataTables do not show up in
        /// them.
        /// </summary>
        public Save_PurchaseObject(SavePurchase PrchSrct, DataTable _ItemDet, DataTable _ItemTaxDet, DataTable _PurchAccDet)
        {
            HUtil _hUtil = new HUtil();
            PurchaseMaster = PrchSrct;
            ItemDet = _hUtil.DataTableToJSONWithJSONNet(_ItemDet);
            ItemTaxDet = _hUtil.DataTableToJSONWithJSONNet(_ItemTaxDet);
            PurchAccDet = _hUtil.DataTableToJSONWithJSONNet(_PurchAccDet);
        }
    }

    /// <summary>
    /// Goods receipt save request with the same shape as the purchase request.
    /// </summary>
    public class Save_GoodsReceiptObject
    {
        public GoodsReceipt GoodsReceiptMaster { get; set; }
        public string ItemDet { get; set; }
        public string ItemTaxDet { get; set; }
        public string GRNAccDet { get; set; }

        public Save_GoodsReceiptObject() { }
        /// <summary>
        /// The fourth argument is named _PurchAccDet, and it is the table that fills GRNAccDet.
        /// </summary>
        public Save_GoodsReceiptObject(GoodsReceipt PrchSrct, DataTable _ItemDet, DataTable _ItemTaxDet, DataTable _PurchAccDet)
        {
            HUtil _hUtil = new HUtil();
            GoodsReceiptMaster = PrchSrct;
            ItemDet = _hUtil.DataTableToJSONWithJSONNet(_ItemDet);
            ItemTaxDet = _hUtil.DataTableToJSONWithJSONNet(_ItemTaxDet);
            GRNAccDet = _hUtil.DataTableToJSONWithJSONNet(_PurchAccDet);
        }
    }

    /// <summary>
    /// Sales save request: SaveSales master with item, item tax and account JSON.
    /// </summary>
    public class Save_SalesObject
    {
        public SaveSales SalesMaster { get; set; }
        public string ItemDet { get; set; }
        public string ItemTaxDet { get; set; }
        public string SalesAccDet { get; set; }

        public Save_SalesObject() { }
        /// <summary>
        /// _PurchAccDet is the sales account table and ends up in SalesAccDet.
        /// </summary>
        public Save_SalesObject(SaveSales PrchSrct, DataTable _ItemDet, DataTable _ItemTaxDet, DataTable _PurchAccDet)
        {
            HUtil _hUtil = new HUtil();
            SalesMaster = PrchSrct;
            ItemDet = _hUtil.DataTableToJSONWithJSONNet(_ItemDet);
            ItemTaxDet = _hUtil.DataTableToJSONWithJSONNet(_ItemTaxDet);
            SalesAccDet = _hUtil.DataTableToJSONWithJSONNet(_PurchAccDet);
        }
    }

    /// <summary>
    /// Delivery note save request using the same three detail tables.
    /// </summary>
    public class Save_DeliveryNoteObject
    {
        public SaveDeliveryNote DeliveryNoteMaster { get; set; }
        public string ItemDet { get; set; }
        public string ItemTaxDet { get; set; }
        public string DeliveryNoteAccDet { get; set; }

        public Save_DeliveryNoteObject() { }
        /// <summary>
        /// _PurchAccDet fills DeliveryNoteAccDet.
        /// </summary>
        public Save_DeliveryNoteObject(SaveDeliveryNote PrchSrct, DataTable _ItemDet, DataTable _ItemTaxDet, DataTable _PurchAccDet)
        {
            HUtil _hUtil = new HUtil();
            DeliveryNoteMaster = PrchSrct;
            ItemDet = _hUtil.DataTableToJSONWithJSONNet(_ItemDet);
            ItemTaxDet = _hUtil.DataTableToJSONWithJSONNet(_ItemTaxDet);
            DeliveryNoteAccDet = _hUtil.DataTableToJSONWithJSONNet(_PurchAccDet);
        }
    }

    /// <summary>
    /// Sales order save request with master, items, item tax and accounts.
    /// </summary>
    public class Save_SalesOrderObject
    {
        public SaveSalesOrder SalesOrderMaster { get; set; }
        public string ItemDet { get; set; }
        public string ItemTaxDet { get; set; }
        public string SalesOrderAccDet { get; set; }

        public Save_SalesOrderObject() { }
        /// <summary>
        /// _PurchAccDet fills SalesOrderAccDet.
        /// </summary>
        public Save_SalesOrderObject(SaveSalesOrder PrchSrct, DataTable _ItemDet, DataTable _ItemTaxDet, DataTable _PurchAccDet)
        {
            HUtil _hUtil = new HUtil();
            SalesOrderMaster = PrchSrct;
            ItemDet = _hUtil.DataTableToJSONWithJSONNet(_ItemDet);
            ItemTaxDet = _hUtil.DataTableToJSONWithJSONNet(_ItemTaxDet);
            SalesOrderAccDet = _hUtil.DataTableToJSONWithJSONNet(_PurchAccDet);
        }
    }

    /// <summary>
    /// Purchase order save request. Its account JSON goes into a property named SalesOrderAccDet,
    /// so code reading this object must look for the accounts under that name.
    /// </summary>
    public class Save_PurchaseOrderObject
    {
        public SavePurchaseOrder PurchaseOrderMaster { get; set; }
        public string ItemDet { get; set; }
        public string ItemTaxDet { get; set; }
        public string SalesOrderAccDet { get; set; }

        public Save_PurchaseOrderObject() { }
        /// <summary>
        /// Stores the SavePurchaseOrder master and converts the three tables, with _PurchAccDet
        /// going to SalesOrderAccDet.
        /// </summary>
        public Save_PurchaseOrderObject(SavePurchaseOrder PrchSrct, DataTable _ItemDet, DataTable _ItemTaxDet, DataTable _PurchAccDet)
        {
            HUtil _hUtil = new HUtil();
            PurchaseOrderMaster = PrchSrct;
            ItemDet = _hUtil.DataTableToJSONWithJSONNet(_ItemDet);
            ItemTaxDet = _hUtil.DataTableToJSONWithJSONNet(_ItemTaxDet);
            SalesOrderAccDet = _hUtil.DataTableToJSONWithJSONNet(_PurchAccDet);
        }
    }

    /// <summary>
    /// Credit note save request. Besides items, item tax and accounts, it carries a reference table
    /// in RefDet.
    /// </summary>
    public class Save_CreditNoteObject
    {
        public SaveCreditNote CreditNoteMaster { get; set; }
        public string ItemDet { get; set; }
        public string ItemTaxDet { get; set; }
        public string CreditNoteAccDet { get; set; }
        public string RefDet { get; set; }

        public Save_CreditNoteObject() { }
        /// <summary>
        /// The only voucher constructor here that takes a fifth table. _RefDet is converted into
        /// RefDet after the other three.
        /// </summary>
        public Save_CreditNoteObject(SaveCreditNote PrchSrct, DataTable _ItemDet, DataTable _ItemTaxDet, DataTable _PurchAccDet, DataTable _RefDet)
        {
            HUtil _hUtil = new HUtil();
            CreditNoteMaster = PrchSrct;
            ItemDet = _hUtil.DataTableToJSONWithJSONNet(_ItemDet);
            ItemTaxDet = _hUtil.DataTableToJSONWithJSONNet(_ItemTaxDet);
            CreditNoteAccDet = _hUtil.DataTableToJSONWithJSONNet(_PurchAccDet);
            RefDet = _hUtil.DataTableToJSONWithJSONNet(_RefDet);
        }
    }

    /// <summary>
    /// Debit note save request with master, item, item tax and account details.
    /// </summary>
    public class Save_DebitNoteObject
    {
        public SaveDebitNote DebitNoteMaster { get; set; }
        public string ItemDet { get; set; }
        public string ItemTaxDet { get; set; }
        public string DebitNoteAccDet { get; set; }
        public string RefDet { get; set; }

        public Save_DebitNoteObject() { }
        /// <summary>
        /// Converts the item, item tax and account tables, with _PurchAccDet filling
        /// DebitNoteAccDet.
        /// </summary>
        public Save_DebitNoteObject(SaveDebitNote PrchSrct, DataTable _ItemDet, DataTable _ItemTaxDet, DataTable _PurchAccDet)
        {
            HUtil _hUtil = new HUtil();
            DebitNoteMaster = PrchSrct;
            ItemDet = _hUtil.DataTableToJSONWithJSONNet(_ItemDet);
            ItemTaxDet = _hUtil.DataTableToJSONWithJSONNet(_ItemTaxDet);
            DebitNoteAccDet = _hUtil.DataTableToJSONWithJSONNet(_PurchAccDet);
        }
    }

    /// <summary>
    /// Journal save request: the SaveJournal master and one ledger table.
    /// </summary>
    public class Save_JournalObject
    {
        public SaveJournal JournalMaster { get; set; }
        public string LedgerDet { get; set; }

        public Save_JournalObject() { }
        /// <summary>
        /// Keeps the master and converts _LedgerDet into LedgerDet.
        /// </summary>
        public Save_JournalObject(SaveJournal PrchSrct, DataTable _LedgerDet)
        {
            HUtil _hUtil = new HUtil();
            JournalMaster = PrchSrct;
            LedgerDet = _hUtil.DataTableToJSONWithJSONNet(_LedgerDet);
        }
    }

    /// <summary>
    /// Stock journal save request: the SaveStockJournal master and one item table.
    /// </summary>
    public class Save_StkJournalObject
    {
        public SaveStockJournal StockJournalMaster { get; set; }
        public string ItemDet { get; set; }

        public Save_StkJournalObject() { }
        public Save_StkJournalObject(SaveStockJournal PrchSrct, DataTable _ItemDet)
        {
            HUtil _hUtil = new HUtil();
            StockJournalMaster = PrchSrct;
            ItemDet = _hUtil.DataTableToJSONWithJSONNet(_ItemDet);
        }
    }

    /// <summary>
    /// Manufacturing voucher save request, carrying item details and the item composition as two
    /// separate JSON strings.
    /// </summary>
    public class Save_ManufacturingVchObject
    {
        public SaveManufacturingVch ManufacturingVch { get; set; }
        public string ItemDet { get; set; }
        public string ItemComposition { get; set; }

        public Save_ManufacturingVchObject() { }
        /// <summary>
        /// Converts _ItemDet before _ItemComposition. The master is stored under ManufacturingVch.
        /// </summary>
        public Save_ManufacturingVchObject(SaveManufacturingVch PrchSrct, DataTable _ItemDet, DataTable _ItemComposition)
        {
            HUtil _hUtil = new HUtil();
            ManufacturingVch = PrchSrct;
            ItemDet = _hUtil.DataTableToJSONWithJSONNet(_ItemDet);
            ItemComposition = _hUtil.DataTableToJSONWithJSONNet(_ItemComposition);
        }
    }

    /// <summary>
    /// Receipt save request: the SaveReciept master and the bill reference table.
    /// </summary>
    public class Save_RecieptObject
    {
        public SaveReciept RecieptMaster { get; set; }
        public string BillRef { get; set; }

        public Save_RecieptObject() { }
        /// <summary>
        /// Stores SaveRcpt and converts _BillRef into BillRef.
        /// </summary>
        public Save_RecieptObject(SaveReciept SaveRcpt, DataTable _BillRef)
        {
            HUtil _hUtil = new HUtil();
            RecieptMaster = SaveRcpt;
            BillRef = _hUtil.DataTableToJSONWithJSONNet(_BillRef);
        }
    }

    /// <summary>
    /// Payment save request with the same shape as the receipt request: master plus bill
    /// references.
    /// </summary>
    public class Save_PaymentObject
    {
        public SavePayment PaymentMaster { get; set; }
        public string BillRef { get; set; }

        public Save_PaymentObject() { }
        public Save_PaymentObject(SavePayment _SavePayment, DataTable _BillRef)
        {
            HUtil _hUtil = new HUtil();
            PaymentMaster = _SavePayment;
            BillRef = _hUtil.DataTableToJSONWithJSONNet(_BillRef);
        }
    }

    /// <summary>
    /// Sales register configuration: a SalesRegFilter kept as an object with an id, a name and a
    /// SaveMode string. Nothing here is converted to JSON.
    /// </summary>
    public class Save_SalesRegConFigObject
    {
        public SalesRegFilter SalesRegConFigMaster { get; set; }
        public int RptConfigId { get; set; }
        public string RptConfigName { get; set; }

        public string SaveMode { get; set; }

        public Save_SalesRegConFigObject() { }
        /// <summary>
        /// Int32 and int are the same type, so this matches the int RptConfigId property. All four
        /// values are stored as passed.
        /// </summary>
        public Save_SalesRegConFigObject(SalesRegFilter _SaveConf, Int32 _RptConfigId, string _RptConfigName, string _SaveMode)
        {
            HUtil _hUtil = new HUtil();
            SalesRegConFigMaster = _SaveConf;
            RptConfigId = _RptConfigId;
            RptConfigName = _RptConfigName;
            SaveMode = _SaveMode;
        }
    }

    /// <summary>
    /// Links a customer category to a price list. The link id, category id, list id and SaveMode
    /// are stored as passed.
    /// </summary>
    public class Save_CustCatPListLinkObject
    {
        public int LinkId { get; set; }
        public int CustCatId { get; set; }
        public int PlistId { get; set; }
        public string SaveMode { get; set; }
        public Save_CustCatPListLinkObject() { }
        public Save_CustCatPListLinkObject(int _LinkId, int _CustCatId, int _PlistId, string _SaveMode)
        {
            LinkId = _LinkId;
            CustCatId = _CustCatId;
            PlistId = _PlistId;
            SaveMode = _SaveMode;
        }

    }

    /// <summary>
    /// Links a customer and an item category to a price list.
    /// </summary>
    public class Save_CustItemCatPListLinkObject
    {
        public int LinkId { get; set; }
        public int CustId { get; set; }
        public int PlistId { get; set; }
        public int ItemCatId { get; set; }

        public string SaveMode { get; set; }
        public Save_CustItemCatPListLinkObject() { }
        /// <summary>
        /// The parameters put _ItemCatId before _PlistId, unlike the property order. A positional
        /// call must therefore pass the item category id third and the price list id fourth.
        /// </summary>
        public Save_CustItemCatPListLinkObject(int _LinkId, int _CustId, int _ItemCatId ,int _PlistId, string _SaveMode)
        {
            LinkId = _LinkId;
            CustId = _CustId;
            PlistId=_PlistId;
            ItemCatId = _ItemCatId;
            SaveMode = _SaveMode;
        }

    }

    /// <summary>
    /// Item master save request: an itemStruct plus opening and pricing tables as JSON.
    /// </summary>
    public class Save_ItemDetailObject
    {
        public itemStruct ItemMaster { get; set; }
        public string ItemOpening { get; set; }
        public string ItemPricing { get; set; }
        public Save_ItemDetailObject() { }
        /// <summary>
        /// Stores _SaveItems and converts the opening table before the pricing table.
        /// </summary>
        public Save_ItemDetailObject(itemStruct _SaveItems, DataTable _ItemOpening, DataTable _ItemPricing)
        {
            HUtil _hUtil = new HUtil();
            ItemMaster = _SaveItems;
            ItemOpening=_hUtil.DataTableToJSONWithJSONNet(_ItemOpening);
            ItemPricing = _hUtil.DataTableToJSONWithJSONNet(_ItemPricing);
        }
    }



    /// <summary>
    /// Carries a user id and the new password string exactly as given. No conversion is done.
    /// </summary>
    public class Save_UpdateUserPassWordObject
    {
        public int UserId { get; set; }
        public string NewPassWord { get; set; }

        public Save_UpdateUserPassWordObject() { }
        public Save_UpdateUserPassWordObject(int _UserId, string _NewPassWord)
        {
            UserId = _UserId;
            NewPassWord = _NewPassWord;
        }


    }

    /// <summary>
    /// Purchase register configuration holding a PurchaseRegFilter with an id, a name and SaveMode.
    /// </summary>
    public class Save_PurchaseRegConFigObject
    {
        public PurchaseRegFilter PurchaseRegConFigMaster { get; set; }
        public int RptConfigId { get; set; }
        public string RptConfigName { get; set; }

        public string SaveMode { get; set; }

        public Save_PurchaseRegConFigObject() { }
        public Save_PurchaseRegConFigObject(PurchaseRegFilter _SaveConf, int _RptConfigId, string _RptConfigName, string _SaveMode)
        {
            HUtil _hUtil = new HUtil();
            PurchaseRegConFigMaster = _SaveConf;
            RptConfigId = _RptConfigId;
            RptConfigName = _RptConfigName;
            SaveMode = _SaveMode;
        }
    }

    /// <summary>
    /// Sales order register configuration holding a SalesOrderRegFilter with an id, a name and
    /// SaveMode.
    /// </summary>
    public class Save_SalesOrderRegConFigObject
    {
        public SalesOrderRegFilter SalesOrderRegConFigMaster { get; set; }
        public int RptConfigId { get; set; }
        public string RptConfigName { get; set; }

        public string SaveMode { get; set; }

        public Save_SalesOrderRegConFigObject() { }
        public Save_SalesOrderRegConFigObject(SalesOrderRegFilter _SaveConf, int _RptConfigId, string _RptConfigName, string _SaveMode)
        {
            HUtil _hUtil = new HUtil();
            SalesOrderRegConFigMaster = _SaveConf;
            RptConfigId = _RptConfigId;
            RptConfigName = _RptConfigName;
            SaveMode = _SaveMode;
        }
    }

    /// <summary>
    /// Purchase order register configuration. It uses PurchaseRegFilter, the same filter type as
    /// Save_PurchaseRegConFigObject.
    /// </summary>
    public class Save_PurchaseOrderRegConFigObject
    {
        public PurchaseRegFilter PurchaseRegConFigMaster { get; set; }
        public int RptConfigId { get; set; }
        public string RptConfigName { get; set; }

        public string SaveMode { get; set; }

        public Save_PurchaseOrderRegConFigObject() { }
        public Save_PurchaseOrderRegConFigObject(PurchaseRegFilter _SaveConf, int _RptConfigId, string _RptConfigName, string _SaveMode)
        {
            HUtil _hUtil = new HUtil();
            PurchaseRegConFigMaster = _SaveConf;
            RptConfigId = _RptConfigId;
            RptConfigName = _RptConfigName;
            SaveMode = _SaveMode;
        }
    }

    /// <summary>
    /// Credit note register configuration. The CreditNoteRegFilter is held in a property named
    /// PurchaseRegConFigMaster.
    /// </summary>
    public class Save_CreditNoteRegConFigObject
    {
        public CreditNoteRegFilter PurchaseRegConFigMaster { get; set; }
        public int RptConfigId { get; set; }
        public string RptConfigName { get; set; }

        public string SaveMode { get; set; }

        public Save_CreditNoteRegConFigObject() { }
        public Save_CreditNoteRegConFigObject(CreditNoteRegFilter _SaveConf, int _RptConfigId, string _RptConfigName, string _SaveMode)
        {
            HUtil _hUtil = new HUtil();
            PurchaseRegConFigMaster = _SaveConf;
            RptConfigId = _RptConfigId;
            RptConfigName = _RptConfigName;
            SaveMode = _SaveMode;
        }
    }

    /// <summary>
    /// Scheme save request: the Scheme master and its item table.
    /// </summary>
    public class Save_SchemeObject
    {
        public Scheme SchemeMaster { get; set; }
        public string ItemDet { get; set; }

        public Save_SchemeObject() { }

        /// <summary>
        /// Stores SaveRcpt as SchemeMaster and converts _ItemDet.
        /// </summary>
        public Save_SchemeObject(Scheme SaveRcpt, DataTable _ItemDet)
        {
            HUtil _hUtil = new HUtil();
            SchemeMaster = SaveRcpt;
            ItemDet = _hUtil.DataTableToJSONWithJSONNet(_ItemDet);
        }
    }

    /// <summary>
    /// Loading sheet save request: a master, a bill table and a bill item table, each as JSON.
    /// </summary>
    public class Save_LoadingSheetObject
    {
        public SaveLoadingSheet LoadingSheetMaster { get; set; }
        public string BillDet { get; set; }
        public string BillItemDet { get; set; }

        public Save_LoadingSheetObject() { }
        /// <summary>
        /// Converts _BillDet before _BillItemDet. The master is kept as LoadingSheetMaster.
        /// </summary>
        public Save_LoadingSheetObject(SaveLoadingSheet LoadingSrct, DataTable _BillDet, DataTable _BillItemDet)
        {
            HUtil _hUtil = new HUtil();
            LoadingSheetMaster = LoadingSrct;
            BillDet = _hUtil.DataTableToJSONWithJSONNet(_BillDet);
            BillItemDet = _hUtil.DataTableToJSONWithJSONNet(_BillItemDet);
        }
    }

    /// <summary>
    /// Product composition save request: the composition master and its item table.
    /// </summary>
    public class Save_ProductCompositionObject
    {
        public ProductComposition ProductCompositionMaster { get; set; }
        public string ItemDet { get; set; }

        public Save_ProductCompositionObject() { }
        public Save_ProductCompositionObject(ProductComposition PCSrct, DataTable _ItemDet)
        {
            HUtil _hUtil = new HUtil();
            ProductCompositionMaster = PCSrct;
            ItemDet = _hUtil.DataTableToJSONWithJSONNet(_ItemDet);
        }
    }

    /// <summary>
    /// Carries an auth email, a console database string and a registration id, stored without
    /// conversion.
    /// </summary>
    public class Save_ConsoleAuthInfoObject
    {
       public string AuthEmail { get; set; }
        public string ConsoleDB { get; set; }
        public int RegistrationId { get; set; }

        public Save_ConsoleAuthInfoObject() { }

        public Save_ConsoleAuthInfoObject(string _AuthEmail, string _ConsoleDB, int _RegistrationId)
        {
            AuthEmail = _AuthEmail;
            ConsoleDB = _ConsoleDB;
            RegistrationId = _RegistrationId;

        }   
     }

    /// <summary>
    /// Downloaded mobile order and receipt data for one profile.
    /// </summary>
    public class Save_DownloadedOrderRecieptDataObject
    {
        public int ProfileId { get; set; }
        /// <summary>
        /// Kept as a string exactly as passed, with no date parsing.
        /// </summary>
        public string SyncDate { get; set; }
        public string OrderData { get; set; }
        public string ReceiptData { get; set; }

        public Save_DownloadedOrderRecieptDataObject() { }

        /// <summary>
        /// Stores the profile id and sync date, then converts the order table and the receipt table
        /// separately.
        /// </summary>
        public Save_DownloadedOrderRecieptDataObject(int _ProfileId, string _SyncDate, DataTable _OrderData, DataTable _ReceiptData)
        {
            HUtil _hUtil = new HUtil();
            ProfileId = _ProfileId;
            SyncDate= _SyncDate;
            OrderData = _hUtil.DataTableToJSONWithJSONNet(_OrderData);
            ReceiptData = _hUtil.DataTableToJSONWithJSONNet(_ReceiptData);
        }
    }

    /// <summary>
    /// Pairs a collection id with a receipt id. Both are stored as passed.
    /// </summary>
    public class Save_UpdateVoucherIdForMobCollectionObject
    {
        public int CollectionId { get; set; }
        public int RecieptId { get; set; }
        public Save_UpdateVoucherIdForMobCollectionObject() { }
        public Save_UpdateVoucherIdForMobCollectionObject(int _CollectionId, int _RecieptId)
        {
            HUtil _Hutil = new HUtil();
            CollectionId = _CollectionId;
            RecieptId = _RecieptId;
        }
    }

    /// <summary>
    /// Pairs a sales order number string with a numeric sales order id.
    /// </summary>
    public class Save_UpdateVoucherIdForMobOrderObject
    {
        public string SalesOrderNo { get; set; }
        public int SalesOrderId { get; set; }
        public Save_UpdateVoucherIdForMobOrderObject() { }
        public Save_UpdateVoucherIdForMobOrderObject(string _SalesOrderNo, int _SalesOrderId)
        {
            HUtil _Hutil = new HUtil();
            SalesOrderNo = _SalesOrderNo;
            SalesOrderId = _SalesOrderId;
        }
    }


    /// <summary>
    /// Cash statement save request: an entry date plus the statement table as JSON.
    /// </summary>
    public class Save_CashStatementObject
    {

        public DateTime EntryDate { get; set; }

        public string CashStat { get; set; }

        public Save_CashStatementObject() { }

        /// <summary>
        /// Stores _EntryDate as is and converts _CashStat into CashStat.
        /// </summary>
        public Save_CashStatementObject(DateTime _EntryDate, DataTable _CashStat)
        {

            HUtil _hUtil = new HUtil();
            EntryDate = _EntryDate;
            CashStat = _hUtil.DataTableToJSONWithJSONNet(_CashStat);
        }
    }

    /// <summary>
    /// Physical stock adjustment voucher: id, date, description, godown, item table and SaveMode in
    /// one flat object.
    /// </summary>
    public class Save_PhysicalStkAdjVoucherObject
    {
        public int Id { get; set; }

        public DateTime VchDate { get; set; }

        public string Discription { get; set; }

        /// <summary>
        /// Starts at 1 only for instances built with the parameterless constructor. The full
        /// constructor overwrites it with _GodownId, including 0.
        /// </summary>
        public int GodownId { get; set; } =1;

        public string ItemDet { get; set; }

        public string SaveMode { get; set; }

        public Save_PhysicalStkAdjVoucherObject() { }

        /// <summary>
        /// Assigns the scalar values first and converts _ItemDet last. SaveMode is passed through
        /// as a string.
        /// </summary>
        public Save_PhysicalStkAdjVoucherObject( int _Id, DateTime _VchDate, string _Discription, int _GodownId, DataTable _ItemDet,
            string _SaveMode)

        {

            HUtil _hUtil = new HUtil();

            GodownId= _GodownId;

            

            Id=_Id;


            VchDate = _VchDate;

            Discription = _Discription;

            


            SaveMode = _SaveMode;
            ItemDet = _hUtil.DataTableToJSONWithJSONNet(_ItemDet);
        }
    }

    /// <summary>
    /// Bulk import of item master data, tagged with a FinYrCd string and a BooksFromDate.
    /// </summary>
    public class Save_SaveMasteDetBulkImport
    {
        public string FinYrCd { get; set; }
        public DateTime BooksFromDate { get; set; }
        public string ItemMasterDet { get; set; }

        public Save_SaveMasteDetBulkImport() { }

        /// <summary>
        /// Stores the year code and date as given and converts _ItemMasterDet into ItemMasterDet.
        /// </summary>
        public Save_SaveMasteDetBulkImport(string _FinYrCd, DateTime _BooksFromDate, DataTable _ItemMasterDet)
        {
            HUtil _hUtil = new HUtil();
            FinYrCd = _FinYrCd;
            BooksFromDate = _BooksFromDate;
            ItemMasterDet = _hUtil.DataTableToJSONWithJSONNet(_ItemMasterDet);
        }
    }

    /// <summary>
    /// Bulk import of item prices, with an IgnoreMRP flag stored next to the pricing JSON.
    /// </summary>
    public class Save_SaveItemPriceDetBulkImport
    {
        public bool IgnoreMRP { get; set; }
        public string ItemPricing { get; set; }

        public Save_SaveItemPriceDetBulkImport() { }

        /// <summary>
        /// Stores the flag and converts _ItemPricing.
        /// </summary>
        public Save_SaveItemPriceDetBulkImport(bool _IgnoreMRP, DataTable _ItemPricing)
        {
            HUtil _hUtil = new HUtil();
            IgnoreMRP = _IgnoreMRP;
            ItemPricing = _hUtil.DataTableToJSONWithJSONNet(_ItemPricing);
        }
    }

    /// <summary>
    /// Plain area record with an id, code and name, plus ConsoleId. It has no constructor logic.
    /// </summary>
    public class cnsUploadMastersType_Area
    {
        public int AreaId { get; set; }
        public string AreaCode { get; set; }
        public string AreaName { get; set; }
        public int ConsoleId { get; set; }

    }

    /// <summary>
    /// Plain route record shaped like cnsUploadMastersType_Area: id, code, name and ConsoleId.
    /// </summary>
    public class cnsUploadMastersType_Route
    {
        public int RouteId { get; set; }
        public string RouteCode { get; set; }
        public string RouteName { get; set; }
        public int ConsoleId { get; set; }

    }

}
