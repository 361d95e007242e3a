/*
 * Declares the record shapes posted when masters are saved. Eight empty subclasses of SavedBy get
 * only UserId and MachineName, so a save routine can stamp both through the base type whatever the
 * record is. DeviceInfo and PaymentTerrminalTrasactionDet declare nothing at all. Unit, Ledger,
 * GodownStruct and PriceListMaster list their members in full and each ends with the same
 * ListName, ServerId, ConsoleId, SaveMode, UserId and MachineName group. Because they do not
 * derive from SavedBy, those members have to be set on each of them directly. EwbTransportDtls has
 * none of this bookkeeping.
 */
using System;

namespace CyveZo
{
    // Master records as posted to SaveData/Save… by TelmeVel's SaveData and data models. Only the
    // members the client sets are declared; the rest of each record is the server's.

    /// <summary>
    /// Who saves a record and from which device; SaveData stamps both before posting it.
    /// </summary>
    public class SavedBy
    {
        /// <summary>
        /// Zero and null until stamped, since neither member has an initialiser.
        /// </summary>
        public int UserId { get; set; }
        public string MachineName { get; set; }
    }

    /// <summary>
    /// Declares nothing beyond SavedBy, so it serialises to just UserId and MachineName; the seven
    /// records below are the same.
    /// </summary>
    public class LedgerStruct : SavedBy { }

    public class ConnectedBankingRegStruct : SavedBy { }

    public class RewardsSlab : SavedBy { }

    public class SimpleEntityStruct : SavedBy { }

    public class EntityWithParentStruct : SavedBy { }

    public class UserInfo : SavedBy { }

    public class ServiceMaster : SavedBy { }

    public class SaveSeries : SavedBy { }

    /// <summary>
    /// Has no members, so it serialises as an empty object.
    /// </summary>
    public class DeviceInfo
    {
    }

    public class PaymentTerrminalTrasactionDet
    {
    }

    /// <summary>
    /// Does not derive from SavedBy, so its own UserId and MachineName must be set on it directly.
    /// </summary>
    public class Unit
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public int UQCId { get; set; }
        public int EWBUnitId { get; set; }
        public bool AllowDecimal { get; set; }
        public string ListName { get; set; }
        public int ServerId { get; set; }
        public int ConsoleId { get; set; }
        public string SaveMode { get; set; }
        public int UserId { get; set; }
        public string MachineName { get; set; }
    }

    public class Ledger
    {
        /// <summary>
        /// Unlike the other records, this id starts with a lower-case letter, and it is serialised
        /// under that exact name.
        /// </summary>
        public int ledgerId { get; set; }
        public string LedgerName { get; set; }
        public string LedgerCode { get; set; }
        public int AccountHeadId { get; set; }
        public string GSTIN { get; set; }
        public bool IsGSTRegistered { get; set; }
        public bool IsInterState { get; set; }
        public int StateId { get; set; }
        public int GodownId { get; set; }
        public int FinYear { get; set; }
        /// <summary>
        /// DateTime.MinValue unless set, since no default is given.
        /// </summary>
        public DateTime trndate { get; set; }
        public double Amount { get; set; }
        /// <summary>
        /// The debit or credit side is sent as text rather than a bool.
        /// </summary>
        public string DrOrCr { get; set; }
        public bool IsActive { get; set; }
        public bool IsSurcharge { get; set; }
        public int SurchargeParentLedger { get; set; }
        public double SurchargePercent { get; set; }
        public int ConnectedBankingRegId { get; set; }
        public string ConnectedBankingAccNo { get; set; }
        public bool ShowInSalesVch { get; set; }
        public bool ShowInPurchaseVch { get; set; }
        public bool ShowInCreditNoteVch { get; set; }
        public bool ShowInDebitNoteVch { get; set; }
        public bool ShowInTransactionVouchers { get; set; }
        public string ListName { get; set; }
        public int ServerId { get; set; }
        public int ConsoleId { get; set; }
        public string SaveMode { get; set; }
        public int UserId { get; set; }
        public string MachineName { get; set; }
    }

    /// <summary>
    /// Has the same closing bookkeeping group as Unit and Ledger, and also does not derive from
    /// SavedBy.
    /// </summary>
    public class GodownStruct
    {
        public int GodownId { get; set; }
        public string GodownName { get; set; }
        public string GodownCode { get; set; }
        public string Add1 { get; set; }
        public string Add2 { get; set; }
        public string Add3 { get; set; }
        public string Add4 { get; set; }
        public string LandMark { get; set; }
        public string PinCode { get; set; }
        public string Phone { get; set; }
        public string Mobile { get; set; }
        public string EmailId { get; set; }
        public string ContactPerson { get; set; }
        public string DrugLicNo { get; set; }
        public string FoodLicNo { get; set; }
        public string Discription { get; set; }
        public bool IsActive { get; set; }
        public string ListName { get; set; }
        public int ServerId { get; set; }
        public int ConsoleId { get; set; }
        public string SaveMode { get; set; }
        public int UserId { get; set; }
        public string MachineName { get; set; }
    }

    /// <summary>
    /// Its percentage and amount members are doubles that default to zero when they are not set.
    /// </summary>
    public class PriceListMaster
    {
        public int PriceListId { get; set; }
        public string PriceListName { get; set; }
        public string PriceListCode { get; set; }
        public double IncDcrPercent { get; set; }
        public bool IsIncr { get; set; }
        public double DiscountPercent { get; set; }
        public double DiscountAmount { get; set; }
        public bool IsActive { get; set; }
        public bool FixedPriceList { get; set; }
        public string ListName { get; set; }
        public int ServerId { get; set; }
        public int ConsoleId { get; set; }
        public string SaveMode { get; set; }
        public int UserId { get; set; }
        public string MachineName { get; set; }
    }

    /// <summary>
    /// Has no user or save-mode members, so nothing stamps it the way the other records are
    /// stamped.
    /// </summary>
    public class EwbTransportDtls
    {
        public int Id { get; set; }
        public int SupplyType { get; set; }
        public int SubSupplyType { get; set; }
        public int TransportMode { get; set; }
        public int TransactionType { get; set; }
        public int TransportDistance { get; set; }
        public string TransporterName { get; set; }
        public string TransportedId { get; set; }
        public string TransportDocNumber { get; set; }
        /// <summary>
        /// A DateTime here, whereas the e-way bill request carries transDocDate as text, so moving
        /// one into the other needs formatting.
        /// </summary>
        public DateTime TransportDocDate { get; set; }
        public string VehicleNumber { get; set; }
    }
}
