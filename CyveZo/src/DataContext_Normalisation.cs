/*
 * Plain data-carrier classes with no behaviour of their own, used to pass sales bills, bulk ledger
 * and seller records, and application, SMS, licence and mail settings between layers. The sales
 * types come in pairs: a header and its item rows share the Series, Vno and FinYear fields, so the
 * two can be paired on them. The bulk-create and bill-format types give their properties initial
 * values so that unset text is an empty string or "Not Applicable" rather than null. The
 * configuration classes use public fields rather than properties and keep most settings, including
 * numbers and flags, as strings that a consumer has to parse.
 */
using System;

namespace CyveZo
{
    /// <summary>
    /// One sales bill header. The string properties have no initial values, so any not assigned
    /// stay null. Series, Vno and FinYear appear on ToNormalisedSalesItemDetType as well, which is
    /// how header and item rows line up.
    /// </summary>
    public class ToNormalisedSalesMasterDetType
    {
        public string Series { get; set; }
        public int Vno { get; set; }
        public int FinYear { get; set; }
        public DateTime BillDate { get; set; }
        public string CustName { get; set; }
        public string Add1 { get; set; }
        public string Add2 { get; set; }
        public string Add3 { get; set; }
        public string Add4 { get; set; }
        public string ContPerson { get; set; }
        public string Mobile { get; set; }
        public string Phone { get; set; }
        public string TinNo { get; set; }
        public string sname { get; set; }
        /// <summary>
        /// Defaults to false, so an unset bill reads as a credit bill.
        /// </summary>
        public bool IsCash { get; set; }
        /// <summary>
        /// The amount fields are independent settable decimals; nothing here derives GrandTotal or
        /// RoundOff from the others, so the caller must keep them consistent.
        /// </summary>
        public decimal ItemTotal { get; set; }
        public decimal TaxableAmt { get; set; }
        public decimal TaxTotal { get; set; }
        public decimal Cess { get; set; }
        public decimal Discount { get; set; }
        public decimal SchemeAmt { get; set; }
        public decimal DiscAftTaxAmt { get; set; }
        public decimal DiscAftTaxPerAmt { get; set; }
        public decimal GrandTotal { get; set; }
        public decimal RoundOff { get; set; }
        public bool IsCanceled { get; set; }
        public string Narration { get; set; }
        public string FormType { get; set; }
        public string DeliveryPerson { get; set; }
        public bool IsRegistered { get; set; }
    }

    /// <summary>
    /// One item line of a sales bill. It carries the header's Series, Vno and FinYear plus Slno,
    /// which tells apart lines that share the same bill key.
    /// </summary>
    public class ToNormalisedSalesItemDetType
    {
        public string Series { get; set; }
        public int Vno { get; set; }
        public int FinYear { get; set; }
        public int Slno { get; set; }
        public string Iname { get; set; }
        public string ItemShortName { get; set; }
        public string ItemDiscription { get; set; }
        public string ItemHSN { get; set; }
        public string UnitName { get; set; }
        public decimal Rate { get; set; }
        /// <summary>
        /// Quantity, FreeQty and RplQty are separate decimals, so free and replacement quantities
        /// are not folded into Quantity here.
        /// </summary>
        public decimal Quantity { get; set; }
        public decimal FreeQty { get; set; }
        public decimal VatPer { get; set; }
        public decimal Mrp { get; set; }
        public decimal DiscountAmount { get; set; }
        public decimal SchemeAmount { get; set; }
        public decimal RplQty { get; set; }
    }

    /// <summary>
    /// One seller row for bulk creation. No property has an initial value, so strings stay null and
    /// SellerStateId stays 0 unless assigned.
    /// </summary>
    public class ECOSellerBulkCreateType
    {
        public string ECOSellerCode { get; set; }
        public string SellerLegalName { get; set; }
        public string SellerAdd1 { get; set; }
        public string SellerAdd2 { get; set; }
        public string SellerAdd3 { get; set; }
        public string SellerAdd4 { get; set; }
        public string SellerPhoneNo { get; set; }
        public string SellerEmailId { get; set; }
        public int SellerStateId { get; set; }
        public string SellerPincode { get; set; }
        public string SellerGSTIN { get; set; }
        public string SellerFoodLicNo { get; set; }
        public string SellerDrugLicNo { get; set; }
        public string SellerPanNo { get; set; }
        public string ListName { get; set; }
        public bool IsActive { get; set; }
    }

    /// <summary>
    /// One customer or supplier ledger for bulk creation. Most strings start empty, and the
    /// category, group, area, route and state names start as "Not Applicable". An object filled
    /// only partly still has no null text in those fields.
    /// </summary>
    public class Customer_SupplierBulkCreateType
    {
        public decimal BillWiseCreditLimit { get; set; }
        public int BillWiseCreditDays { get; set; }
        public decimal OverallCreditLimit { get; set; }
        public int MaxNoOfPendingBills { get; set; }
        public bool SeriesWiseBlocking { get; set; }
        public bool IsSpecial { get; set; }
        public bool IsInterState { get; set; }
        public bool IsForm45 { get; set; }
        public bool IsTaxExempted { get; set; }
        public bool IsSupplier { get; set; }
        public bool IsBranch { get; set; }
        public int FinYear { get; set; }
        public decimal OpeningBalance { get; set; }
        public bool IsGSTRegistered { get; set; }
        public string LedgerCode { get; set; } = string.Empty;
        public string LedgerName { get; set; } = string.Empty;
        public string LedgerShortName { get; set; } = string.Empty;
        public string LedgerThirdPartyName { get; set; } = string.Empty;
        /// <summary>
        /// The value 10 applies to every new object unless the caller overrides it.
        /// </summary>
        public int AccountHeadId { get; set; } = 10;
        public string Add1 { get; set; } =string.Empty;
        public string Add2 { get; set; } = string.Empty;
        public string Add3 { get; set; } = string.Empty;
        public string Add4 { get; set; } = string.Empty;
        public string LandMark { get; set; } = string.Empty;
        public string PinCode { get; set; } = string.Empty;
        public string ContPerson { get; set; } = string.Empty;
        public string Mobile { get; set; } = string.Empty;
        public string Phone { get; set; } = string.Empty;
        public string EmailId { get; set; } = string.Empty;
        public string FoodLicNo { get; set; } = string.Empty;
        public string DrugLicNo { get; set; } = string.Empty;
        public string CstNo { get; set; } = string.Empty;
        public string PanNo { get; set; } = string.Empty;
        /// <summary>
        /// IsActive and IsCustomer start true while IsSupplier starts false, so a fresh object
        /// describes an active customer. Nothing here stops both IsCustomer and IsSupplier from
        /// being true.
        /// </summary>
        public bool IsActive { get; set; } = true;
        public string ListName { get; set; } = string.Empty;

        public bool IsCustomer { get; set; } = true;

        public string CustCatName { get; set; } = "Not Applicable";
        public string CustGroupName { get; set; } = "Not Applicable";
        public string AreaName { get; set; } = "Not Applicable";
        public string RouteName { get; set; } = "Not Applicable";
        public string PartyBankName { get; set; } = string.Empty;
        public string PartyBankIFSC { get; set; } = string.Empty;
        public string PartyBankAccNo { get; set; } = string.Empty;
        public string SalesBillSeries { get; set; } = string.Empty;
        public string PurchaseBillSeries { get; set; } = string.Empty;
        /// <summary>
        /// The initialiser runs on each construction, so every object gets the local time at which
        /// it was created, not a shared value.
        /// </summary>
        public DateTime trndate { get; set; } = DateTime.Now;
        /// <summary>
        /// Free text with no check. Any value other than the default has to match whatever the
        /// consumer expects.
        /// </summary>
        public string DrOrCr { get; set; } = "DEBIT";
        public string GSTIN { get; set; } = string.Empty;
        public string StateName { get; set; } = "Not Applicable";
        public string PrivilageCardCode { get; set; } = string.Empty;
    }

    /// <summary>
    /// A bill header in a second layout. It differs from ToNormalisedSalesMasterDetType in having
    /// LedgerName instead of CustName, no FinYear, an int IsInterStateSale and an extra
    /// DiscAftTaxPer. Its strings start as "" and BillDate starts as the creation time.
    /// </summary>
    public class XBillMasterFromatType
    {
        public string Series { get; set; } = "";
        public int Vno { get; set; }
        public DateTime BillDate { get; set; } = DateTime.Now;
        public string LedgerName { get; set; } = "";
        public string Add1 { get; set; } ="";
        public string Add2 { get; set; } ="";
        public string Add3 { get; set; } ="";
        public string Add4 { get; set; } ="";
        public string ContPerson { get; set; } ="";
        public string Mobile { get; set; } ="";
        public string Phone { get; set; } ="";
        public string TinNo { get; set; } ="";
        public string sname { get; set; } = "";
        public bool iscash { get; set; }
        public decimal ItemTotal { get; set; }
        public decimal TaxableAmt { get; set; }
        public decimal TaxTotal { get; set; }
        public decimal Cess { get; set; }
        public decimal Discount { get; set; }
        public decimal SchemeAmt { get; set; }
        /// <summary>
        /// Declared int, so only whole-number percentages can be held.
        /// </summary>
        public int DiscAftTaxPer { get; set; }
        public decimal DiscAftTaxAmt { get; set; }
        public decimal DiscAftTaxPerAmt { get; set; }
        public decimal GrandTotal { get; set; }
        public decimal RoundOff { get; set; }
        public bool IsCanceled { get; set; }
        /// <summary>
        /// An int rather than a bool, so values other than 0 and 1 are representable.
        /// </summary>
        public int IsInterStateSale { get; set; }
        public bool IsRegistered { get; set; }
        public string Narration { get; set; } = "";
        public string DeliveryPerson { get; set; } = "";
        public string FormType { get; set; } = "";
    }

    /// <summary>
    /// A bill item in the second layout. With no FinYear or Slno, it can be tied to
    /// XBillMasterFromatType only on Series and Vno. Unlike ToNormalisedSalesItemDetType it carries
    /// its own Total and CDiscount.
    /// </summary>
    public class XBillItemDetType
    {
        public string Series { get; set; } = "";
        public int Vno { get; set; }
        public string Iname { get; set; } = "";
        public string HSNCode { get; set; } = "";
        public string UnitName { get; set; } = "";
        public decimal Rate { get; set; }
        public decimal Quantity { get; set; }
        public decimal CDiscount { get; set; }
        public decimal Total { get; set; }
        public decimal GSTPer { get; set; }
        public decimal FreeProdQty { get; set; }
        public decimal Mrp { get; set; }
        public decimal RplQty { get; set; }
        public decimal SchemeAmount { get; set; }
        public decimal Discount { get; set; }
    }

    /// <summary>
    /// A bare id/text pair. Description stays null unless set.
    /// </summary>
    public class SimpleDescriptionIdType
    {
        public int Id { get; set; }
        public string Description { get; set; }
    }

    /// <summary>
    /// The only constructor takes all three values, so the property initialisers are always
    /// overwritten right after they run. Null arguments are stored as given.
    /// </summary>
    public class TableTypeValidationParams
    {
        public string RequestVersion { get; set; } = "0";
        public string DbName { get; set; } = "";
        public string ServerName { get; set; } = "";

        public TableTypeValidationParams(string _RequestVersion, string _DbName, string _ServerName)
        {
            RequestVersion = _RequestVersion;
            DbName = _DbName;
            ServerName = _ServerName;
        }

    }

    /// <summary>
    /// Settings held in public fields. Port, SSL and logo switches are strings, so a consumer must
    /// parse text such as "TRUE" itself.
    /// </summary>
    public class ApplicationConfig
    {
        public string ApplicationName = "DORMEFEN 2022";
        public string CompanyDomain = "www.erpvendor.example";
        public string SupportEmail = "customersupport@erpvendor.example";
        public string EmailSenderHost = "mail.erpvendor.example";
        public string EmailSenderPort = "587";
        public string EmailSenderEnableSSl = "TRUE";
        public string EmailSenderId = "itservices@erpvendor.example";
        public string EmailSenderPwd = "<EMAIL_SENDER_PASSWORD>";
        public string LicFileURL = "http://www.erpvendor.example/LIC/";
        public string UpdateURL = "http://www.erpvendor.example/HDataStore/DormeFenUpdateFiles/";
        public string VASUrl = "http://www.erpvendor.example/HDataStore/DormeFenUpdateFiles/";
        public string TransactionSMSUrl = "";
        public string DisplayLogo = "TRUE";
        public string Country = "INDIA";
    }

    /// <summary>
    /// Every field starts as an empty string. A consumer reading an unconfigured instance gets
    /// empty URL and message text, not null.
    /// </summary>
    public class SMSConfig
    {
        public string Url = "";
        public string TransactionSalesSMSContent = "";
        public string TransactionReceiptSMSContent = "";
        public string TransactionPaymentSMSContent = "";
        public string TransactionDeliveryNoteSMSContent = "";
        public string TransactionGRNSMSContent = "";
        public string RemindersContentOutstandingAlert = "";
        public string RemindersContentBillDue = "";
        public string GreetingsBirthday = "";
        public string GreetingsBirthdayMonth = "";
        public string GreetingsAnniversary = "";
        public string GreetingsAnniversaryMonth = "";
        public string Offers1 = "";
        public string Offers2 = "";
        public string Offers3 = "";
        public string Offers4 = "";
    }

    /// <summary>
    /// Licence and machine details. The activation and validity dates are plain strings with no
    /// parsing here, and CloudUserId is 0 until assigned.
    /// </summary>
    public class CloudAccessConfig
    {
        public int CloudUserId;
        public string CloudUserName = "";
        public string HardDiskSerial = "";
        public string MacAddress = "";
        public string LocalMachineName = "";
        public string ActivationDate = "";
        public string ValidityFrom = "";
        public string ValidityTo = "";
        public string LicenseKey = "";
        public string ClientAccessToken = "";
    }

    /// <summary>
    /// Repeats the fields of CloudAccessConfig and adds three more without inheriting from it, so a
    /// change to one class does not carry over to the other.
    /// </summary>
    public class ConsoleAccessConfig
    {
        public int CloudUserId;
        public string CloudUserName = "";
        public string HardDiskSerial = "";
        public string MacAddress = "";
        public string LocalMachineName = "";
        public string ActivationDate = "";
        public string ValidityFrom = "";
        public string ValidityTo = "";
        public string LicenseKey = "";
        public string ClientAccessToken = "";
        public string RegEmailId = "";
        public string RegId = "";
        public string CNSDb = "";
    }

    /// <summary>
    /// Unlike ApplicationConfig, the port is an int and SSL a bool, which defaults to false.
    /// </summary>
    public class EmailConfiguration
    {
        public bool EnableSSl;
        public string HostName = "";
        public int Port = 26;
        public string UserId = "";
        public string UserPassword = "<EMAIL_PASSWORD>";
    }
}
