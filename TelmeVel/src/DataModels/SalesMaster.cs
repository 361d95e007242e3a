/*
 * Builds a sales bill in one of three ways: new for a known customer, new with an empty ledger
 * info for bills made from orders, or an existing bill by id in UPDATE mode. LoadBill fills an
 * existing bill in a fixed order: the header, then the account rows, then the tax rows, then the
 * item lines, and only then the totals. ConvertOrderToBill loads a sales order and copies its
 * customer, reference and lines. CreateCopy fills the server cart from the current bill and then
 * resets to a new voucher. Save posts the header, lines, taxes and accounts in one call.
 * EInvoiceGeneration hands any bill id to GSTNApiServices.
 */
using CyveZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// A sales bill: new for a customer, loaded for editing, made from a sales order, copied,
    /// saved with its lines, taxes and accounts, and sent for an e-invoice.
    /// </summary>
    public class SalesMaster : SalesVoucherMaster
    {
        /// <summary>
        /// The same value goes to LoadNewVoucherDefaults and ResetToNewVoucher, so a new bill and a
        /// copied bill start with the same transaction code.
        /// </summary>
        private const int TrnCode = 1;
        private int _SalesId;

        public int SalesId { get => _SalesId; set { _SalesId = value; OnPropertyChanged(nameof(SalesId)); } }
        /// <summary>
        /// Stays empty unless LoadBill is called with LoadDefaultLists set.
        /// </summary>
        public NameIdListObjList SeriesList { get; private set; } = new NameIdListObjList();

        /// <summary>
        /// The bill starts in the device's BillSeries with the given customer.
        /// </summary>
        public SalesMaster(LedgerInfoSalesVoucher __LedgerInfo, MobileDeviceDefaults DeviceDefaultSettings)
            : base("frmSales", __LedgerInfo, DeviceDefaultSettings, DeviceDefaultSettings.BillSeries) { }

        /// <summary>
        /// A bill whose customer is not known yet, as when it is made from a sales order.
        /// </summary>
        public SalesMaster(MobileDeviceDefaults DeviceDefaultSettings)
            : base("frmSales", new LedgerInfoSalesVoucher(), DeviceDefaultSettings, DeviceDefaultSettings.BillSeries) { }

        /// <summary>
        /// A saved bill, in UPDATE mode; LoadBill reads it.
        /// </summary>
        public SalesMaster(int _SalesId) : base("frmSales")
        {
            // Setting UPDATE here makes Save send that mode, while the other constructors leave
            // SaveMode to the base class.
            SaveMode = "UPDATE";
            SalesId = _SalesId;
        }

        /// <summary>
        /// retainNar is passed through unchanged to the base defaults.
        /// </summary>
        public async Task LoadNewBillDefaults(bool retainNar = false)
        {
            await LoadNewVoucherDefaults("SALES", TrnCode, retainNar).ConfigureAwait(false);
        }

        public async Task LoadBill(bool LoadDefaultLists = false)
        {
            // A new bill has no id yet, so it returns without touching anything, and SeriesList
            // keeps its current value as well.
            if (SalesId == 0) return;
            if (LoadDefaultLists)
                SeriesList = new NameIdListObjList(await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("SeriesSales", 0, 0, 0, 0).ConfigureAwait(false));
            // The access level is read again on every load rather than kept from earlier.
            UserAccessLevel = await UserRgtd().ConfigureAwait(false);
            // The loop copies every returned row, so if several rows come back the last one wins.
            // If none come back, the header keeps its old values and LoadLedgerInfo is never
            // called.
            var Master = await (await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_SalesMaster>("SalesMaster", SalesId, 1, 24, 1).ConfigureAwait(false)).ToListAsync().ConfigureAwait(false);
            foreach (var Row in Master)
            {
                // Text columns are trimmed before use; Trim on a null value throws
                // NullReferenceException.
                Series = Row.Series.Trim();
                Vno = Row.Vno;
                FinYear = Row.FinYear;
                BillDate = Row.BillDate;
                GodownId = Row.GodownId;
                GodownName = Row.GodownName.Trim();
                SalesmanId = Row.SalesmanId;
                AgnstSeries = Row.AgnstSeries.Trim();
                AgnstVno = Row.AgnstVno;
                AgnstFinYear = Row.AgnstFinYear;
                IsCash = Row.Iscash;
                Narration = Row.Narration.Trim();
                AutoRoundOff = Row.AutoRoundOff;
                // Combines the series and number with a hyphen: series SB with number 45 gives
                // SB-45.
                VoucherNumber = Series + "-" + Vno.ToString();
                // Runs after the header fields are set, and the row's ledger id decides the
                // customer shown.
                await LoadLedgerInfo(Row.LedgerId).ConfigureAwait(false);
            }
            // Only rows with AcGridDat set become AccTotals; all other account rows are dropped.
            var AccChild = await (await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_SalesAccChild>("SalesAccChild", SalesId, 1, 24, 1).ConfigureAwait(false)).ToListAsync().ConfigureAwait(false);
            AccTotals = AccChild.Where(b => b.AcGridDat).Select(b => new ScreenAccountHeadsType
            {
                SlNo = b.SlNo, LedgerId = b.LedgerId, LedgerName = b.LedgerName, Amount = b.Amount, ValueConverter = b.ValueConverter,
                AcGridDat = b.AcGridDat, IsSurcharge = b.IsSurcharge, SurchargeParentLedger = b.SurchargeParentLedger, SurchargePercent = b.SurchargePercent
            }).ToList();
            // The tax rows are read once for the whole bill and then matched per line by both
            // ItemId and Slno. So item 12 entered at Slno 1 and again at Slno 3 keeps two separate
            // tax sets.
            var Taxes = await (await GetData.GetSalesItemTaxConfData(SalesId).ConfigureAwait(false)).ToListAsync().ConfigureAwait(false);
            var Lines = await (await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_SalesItemChild>("SalesItemChild", SalesId, 1, 24, 1).ConfigureAwait(false)).ToListAsync().ConfigureAwait(false);
            SalesItems = new ObservableCollection<SalesItemsViewModel>(Lines.Select(b => new SalesItemsViewModel
            {
                Slno = b.Slno, ItemId = b.ItemId, ItemName = b.ItemName.Trim(), ItemBaseUnitId = b.ItemBaseUnitId, ItemBaseUnitName = b.ItemBaseUnitName.Trim(),
                InputUnitList = LoadUnitList(b.ItemBaseUnitName), ItemTaxConfId = b.ItemTaxConfId, SalesMargin = Convert.ToDouble(b.SalesMargin), MarginOnMrp = Convert.ToDouble(b.MarginOnMrp),
                OuterPerCase = b.OuterPerCase, NosPerOuter = b.NosPerOuter, MaintainBatch = b.MaintainBatch, MaintainPartNo = b.MaintainPartNo, MrpTax = b.MrpTax, MrpInclOfTax = b.MrpInclOfTax,
                TaxableInclusiveOfScheme = b.TaxableInclusiveOfScheme, PriceListId = b.PriceListId, Cost = Convert.ToDouble(b.Cost), Stock = Convert.ToDouble(b.Stock),
                Discription = b.Discription, IsService = b.IsService, BatchId = b.BatchId, OrdSeries = b.OrdSeries,
                TaxConf = new ObservableCollection<SalesItemTaxConfiguration>(Taxes.Where(t => t.ItemId == b.ItemId && t.ItemSlno == b.Slno).Select(t => ToSalesTaxConf(t.TaxComponentSlNo, t.ItemId, t.ItemSlno, t.TaxComponentId,
                    t.TaxComponentName, t.TaxComponentHashString, t.AssesableValueFormula, t.AssesablePercentage, t.ComponentPercentage, t.IsBaseTax, t.IsTax, t.IsLedger, t.IsDisplayed, t.LedgerId, t.AccountHeadId))),
                MRP = Convert.ToDouble(b.MRP), Unit = b.Unit.Trim(), InputRate = Convert.ToDouble(b.InputRate), Qty = Convert.ToDouble(b.Qty), FQty = Convert.ToDouble(b.FreeQty),
                LineDiscountPercent = Convert.ToDouble(b.LineDiscountPercent), LineDiscountAmount = Convert.ToDouble(b.LineDiscountAmount),
                LineSchemePercent = Convert.ToDouble(b.LineSchemePercent), LineSchemeAmount = Convert.ToDouble(b.LineSchemeAmount)
            }));
            // Runs last, once AccTotals and SalesItems both hold the loaded values.
            AccountTotalsCalc();
        }

        /// <summary>
        /// Fills this new bill from a saved sales order: its customer, its lines, and the order it
        /// is made against, so that saving the bill marks the order billed.
        /// </summary>
        public async Task ConvertOrderToBill(int SalesOrderId, bool LoadDefaultLists = false)
        {
            // The order is read through its own class, and LoadDefaultLists is passed on to it.
            var Order = new SalesOrderMaster(SalesOrderId);
            await Order.LoadOrder(LoadDefaultLists).ConfigureAwait(false);
            // Replaces the empty ledger info given by the order-only constructor with the order's
            // customer.
            LedgerInfo = Order.LedgerInfo;
            LedgerId = Order.LedgerId;
            // The order's series, number and year become the Agnst fields that Save sends with the
            // bill.
            AgnstSeries = Order.Series;
            AgnstVno = Order.Vno;
            AgnstFinYear = Order.FinYear;
            IsCash = Order.IsCash;
            // Adds a snapshot of the order's lines, so later changes to the order's collection do
            // not reach this bill.
            AddItems(Order.SalesItems.ToList());
        }

        /// <summary>
        /// Starts a new bill with this bill's lines, and fills the customer's server cart with them.
        /// </summary>
        public async Task CreateCopy()
        {
            // Must run before SalesId is cleared, because after that line zero would be sent as
            // the source bill.
            await GetData.LoadBillCartFromPreviousBill<string>(SalesId).ConfigureAwait(false);
            SalesId = 0;
            // Resets the voucher after the id is cleared, so the next Save posts a new bill.
            await ResetToNewVoucher(TrnCode).ConfigureAwait(false);
        }

        public async Task<bool> Save()
        {
            try
            {
                // Its failures are exceptions; the catch below passes on only those whose message
                // starts with ##.
                ValidateForSave("Billing");
                // The transport, card and purchase-order text members are sent empty, and both
                // dates are sent as BillDate. The price list comes from the current customer's
                // ledger info.
                var Head = new SaveSales
                {
                    SalesId = SalesId, Series = Series, Vno = Vno, FinYear = FinYear, BillDate = BillDate, LedgerId = LedgerId, SalesmanId = SalesmanId,
                    PriceListId = LedgerInfo.PriceListId, GodownId = GodownId, AgnstSeries = AgnstSeries, AgnstVno = AgnstVno, AgnstFinYear = AgnstFinYear,
                    ItemTotal = ItemTotal, TaxAbleAmt = TaxAbleAmt, SalesAccountVal = SalesAccountVal, TaxTotal = TaxTotal, LineDiscountTotalAmt = LineDiscountTotalAmt,
                    LineSchemeTotalAmt = LineSchemeTotalAmt, GrandTotal = GrandTotal, RoundOff = RoundOff, Narration = Narration, AutoRoundOff = AutoRoundOff, IsCash = IsCash,
                    CreditCardHolderName = "", CreditCardNumber = "", PurchaseOrderNumber = "", PurchaseOrderDate = BillDate, DispatchThrough = "", VehicleNumber = "",
                    DriverName = "", DeliveryNoteNumber = "", GatePassNumber = "", TransporterName = "", TransportedId = "", TransportDocNumber = "", TransportDocDate = BillDate,
                    EwayBillNo = "", SaveMode = SaveMode
                };
                // The returned id replaces SalesId, so a later Save sends it; the lines, taxes and
                // accounts are built by the base class at call time.
                SalesId = await Sd.SaveSales(Head, GetItemDet(), GetItemTaxDet(), AccountDet).ConfigureAwait(false);
                SaveFlg = false;
                return true;
            }
            catch (Exception ex)
            {
                // Only the "##" checks reach the page; any other failure is a false return.
                if (ex.Message.StartsWith("##")) throw;
                // Any other failure returns false, and SalesId keeps its earlier value if
                // SaveSales did not return.
                return false;
            }
        }

        public async Task<string> EInvoiceGeneration(int _SalesId)
        {
            // Uses the id it is given rather than SalesId, with a new GSTNApiServices on each
            // call, and returns that service's text result as it is.
            return await new GSTNApiServices().GenerateEInvoiceSales(_SalesId).ConfigureAwait(false);
        }
    }
}
