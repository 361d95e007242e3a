/*
 * Wraps one sales order on top of the shared sales voucher model. A new order is built from a
 * customer and the device defaults, then filled by LoadNewOrderDefaults. A saved order is built
 * from its id in UPDATE mode; LoadOrder then reads its head, account heads, per-line tax
 * components and lines, and recomputes the totals. Every later recalculation raises TransationFlg
 * through OnTotalsChanged, and only a fresh load or a successful Save clears it. CreateCopy turns
 * a loaded order into a new one that keeps the same lines.
 */
using CyveZo;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// A sales order: new for a customer, loaded for editing, copied and saved with its lines, taxes
    /// and accounts. TransationFlg tells that a loaded order has been changed since.
    /// </summary>
    public class SalesOrderMaster : SalesVoucherMaster
    {
        /// <summary>
        /// Transaction code for orders. It reaches SetVoucherNo through LoadNewVoucherDefaults and
        /// ResetToNewVoucher whenever this order needs a voucher number.
        /// </summary>
        private const int TrnCode = 7;
        /// <summary>
        /// 0 means the order is not saved yet. LoadOrder does nothing for it, and Save sends it and
        /// then stores the id the server returns.
        /// </summary>
        private int _SalesOrderId;

        public int SalesOrderId { get => _SalesOrderId; set { _SalesOrderId = value; OnPropertyChanged(nameof(SalesOrderId)); } }
        /// <summary>
        /// Every recalculation sets this flag. It is cleared at the end of LoadOrder and after a
        /// successful Save, so it is true only for changes made since then.
        /// </summary>
        public bool TransationFlg { get; set; }
        /// <summary>
        /// Stays empty unless LoadOrder is called with LoadDefaultLists true.
        /// </summary>
        public NameIdListObjList SeriesList { get; private set; } = new NameIdListObjList();

        /// <summary>
        /// A new order for the given customer, with godown, salesman and series taken from the
        /// device defaults. The voucher number and account heads are filled only by
        /// LoadNewOrderDefaults, and SaveMode stays as the base class sets it.
        /// </summary>
        public SalesOrderMaster(LedgerInfoSalesVoucher __LedgerInfo, MobileDeviceDefaults DeviceDefaultSettings, int _SalesOrderId)
            : base("frmSalesOrder", __LedgerInfo, DeviceDefaultSettings, DeviceDefaultSettings.SalesOrderSeries)
        {
            SalesOrderId = _SalesOrderId;
        }

        /// <summary>
        /// A saved order, in UPDATE mode; LoadOrder reads it.
        /// </summary>
        public SalesOrderMaster(int _SalesOrderId) : base("frmSalesOrder")
        {
            SaveMode = "UPDATE";
            SalesOrderId = _SalesOrderId;
        }

        /// <summary>
        /// With retainNar true the narration already typed is kept; otherwise it is cleared.
        /// </summary>
        public async Task LoadNewOrderDefaults(bool retainNar = false)
        {
            await LoadNewVoucherDefaults("SALESORDER", TrnCode, retainNar).ConfigureAwait(false);
        }

        public async Task LoadOrder(bool LoadDefaultLists = false)
        {
            // An unsaved order has nothing to read, so the method returns and leaves every field
            // untouched.
            if (SalesOrderId == 0) return;
            if (LoadDefaultLists)
                SeriesList = new NameIdListObjList(await GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("SeriesSalesOrder", 0, 0, 0, 0).ConfigureAwait(false));
            UserAccessLevel = await UserRgtd().ConfigureAwait(false);
            var Master = await (await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_SalesOrderMaster>("SalesOrderMaster", SalesOrderId, 1, 24, 1).ConfigureAwait(false)).ToListAsync().ConfigureAwait(false);
            // One head row is expected; if there are several, the last row's values remain.
            // LoadLedgerInfo replaces LedgerInfo with the customer details the server returns for
            // that ledger.
            foreach (var Row in Master)
            {
                Series = Row.Series.Trim();
                Vno = Row.Vno;
                FinYear = Row.FinYear;
                BillDate = Row.BillDate;
                GodownId = Row.GodownId;
                GodownName = Row.GodownName.Trim();
                SalesmanId = Row.SalesmanId;
                IsCash = Row.IsCash;
                Narration = Row.Narration.Trim();
                AutoRoundOff = Row.AutoRoundOff;
                // Built from the trimmed series. For example, "SO" and 15 give "SO-15".
                VoucherNumber = Series + "-" + Vno.ToString();
                await LoadLedgerInfo(Row.LedgerId).ConfigureAwait(false);
            }
            var AccChild = await (await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_SalesOrderAccChild>("SalesOrderAccChild", SalesOrderId, 1, 24, 1).ConfigureAwait(false)).ToListAsync().ConfigureAwait(false);
            // Only rows flagged AcGridDat become the screen's account heads. These are the heads
            // that AccountTotalsCalc adds to the grand total and appends to the account table.
            AccTotals = AccChild.Where(b => b.AcGridDat).Select(b => new ScreenAccountHeadsType
            {
                SlNo = b.SlNo, LedgerId = b.LedgerId, LedgerName = b.LedgerName, Amount = b.Amount, ValueConverter = b.ValueConverter,
                AcGridDat = b.AcGridDat, IsSurcharge = b.IsSurcharge, SurchargeParentLedger = b.SurchargeParentLedger, SurchargePercent = b.SurchargePercent
            }).ToList();
            // Tax components for all lines are fetched in one call and matched to each line by
            // ItemId and line number. The stored line numbers must therefore agree between the
            // item and tax tables, which ReCalculateSlno keeps in step before a save.
            var Taxes = await (await GetData.GetSalesOrderItemTaxConfData(SalesOrderId).ConfigureAwait(false)).ToListAsync().ConfigureAwait(false);
            var Lines = await (await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_SalesOrderItemChild>("SalesOrderItemChild", SalesOrderId, 1, 24, 1).ConfigureAwait(false)).ToListAsync().ConfigureAwait(false);
            // Lines are rebuilt from their stored values. The unit list is the trimmed base unit
            // plus OUTER and CASES.
            SalesItems = new ObservableCollection<SalesItemsViewModel>(Lines.Select(b => new SalesItemsViewModel
            {
                Slno = b.Slno, ItemId = b.ItemId, ItemName = b.ItemName.Trim(), ItemBaseUnitId = b.ItemBaseUnitId, ItemBaseUnitName = b.ItemBaseUnitName.Trim(),
                InputUnitList = LoadUnitList(b.ItemBaseUnitName), ItemTaxConfId = b.ItemTaxConfId, SalesMargin = Convert.ToDouble(b.SalesMargin), MarginOnMrp = Convert.ToDouble(b.MarginOnMrp),
                OuterPerCase = b.OuterPerCase, NosPerOuter = b.NosPerOuter, MaintainBatch = b.MaintainBatch, MaintainPartNo = b.MaintainPartNo, MrpTax = b.MrpTax, MrpInclOfTax = b.MrpInclOfTax,
                TaxableInclusiveOfScheme = b.TaxableInclusiveOfScheme, PriceListId = b.PriceListId, Cost = Convert.ToDouble(b.Cost), Stock = Convert.ToDouble(b.Stock),
                Discription = b.Discription, IsService = b.IsService, OrdSeries = b.Series,
                TaxConf = new ObservableCollection<SalesItemTaxConfiguration>(Taxes.Where(t => t.ItemId == b.ItemId && t.ItemSlno == b.Slno).Select(t => ToSalesTaxConf(t.TaxComponentSlNo, t.ItemId, t.ItemSlno, t.TaxComponentId,
                    t.TaxComponentName, t.TaxComponentHashString, t.AssesableValueFormula, t.AssesablePercentage, t.ComponentPercentage, t.IsBaseTax, t.IsTax, t.IsLedger, t.IsDisplayed, t.LedgerId, t.AccountHeadId))),
                MRP = Convert.ToDouble(b.MRP), Unit = b.Unit.Trim(), InputRate = Convert.ToDouble(b.InputRate), Qty = Convert.ToDouble(b.Qty), FQty = Convert.ToDouble(b.FreeQty),
                LineDiscountPercent = Convert.ToDouble(b.LineDiscountPercent), LineDiscountAmount = Convert.ToDouble(b.LineDiscountAmount),
                LineSchemePercent = Convert.ToDouble(b.LineSchemePercent), LineSchemeAmount = Convert.ToDouble(b.LineSchemeAmount)
            }));
            // Recomputing the totals also fires OnTotalsChanged, which sets TransationFlg. That is
            // why the flag is cleared only after this call.
            AccountTotalsCalc();
            TransationFlg = false;
        }

        /// <summary>
        /// Any recalculation after the load marks the order as changed, whether it comes from
        /// adding items or from applying a scheme.
        /// </summary>
        protected override void OnTotalsChanged()
        {
            TransationFlg = true;
        }

        /// <summary>
        /// Starts a new order with this order's lines, and fills the customer's server cart with
        /// them.
        /// </summary>
        public async Task CreateCopy()
        {
            // Must run before the id is zeroed, because the server fills the cart from the order
            // with this id.
            await GetData.LoadOrderCartFromPreviousOrder<string>(SalesOrderId).ConfigureAwait(false);
            SalesOrderId = 0;
            // Gives the copy a new number, today's date and SAVE mode. The customer, lines and
            // totals stay as they are.
            await ResetToNewVoucher(TrnCode).ConfigureAwait(false);
        }

        public async Task<bool> Save()
        {
            try
            {
                // Renumbers the lines, recalculates, and throws a "##" exception on the first
                // failed check; the catch below passes that exception on.
                ValidateForSave("Order");
                var Head = new SaveSalesOrder
                {
                    SalesOrderId = SalesOrderId, Series = Series, Vno = Vno, FinYear = FinYear, BillDate = BillDate, LedgerId = LedgerId, SalesmanId = SalesmanId,
                    PriceListId = LedgerInfo.PriceListId, GodownId = GodownId, AgnstSeries = AgnstSeries, AgnstVno = AgnstVno, AgnstFinYear = AgnstFinYear,
                    ItemTotal = ItemTotal, TaxAbleAmt = TaxAbleAmt, SalesAccountVal = SalesAccountVal, TaxTotal = TaxTotal, LineDiscountTotalAmt = LineDiscountTotalAmt,
                    LineSchemeTotalAmt = LineSchemeTotalAmt, GrandTotal = GrandTotal, RoundOff = RoundOff, Narration = Narration, AutoRoundOff = AutoRoundOff, IsCash = IsCash,
                    PurchaseOrderDate = BillDate, SaveMode = SaveMode
                };
                // The server returns the order's id, which replaces the current one. A new order
                // is then tied to its saved row.
                SalesOrderId = await Sd.SaveSalesOrder(Head, GetItemDet(), GetItemTaxDet(), AccountDet).ConfigureAwait(false);
                // Both flags are cleared only once the save call has returned.
                SaveFlg = false;
                TransationFlg = false;
                return true;
            }
            catch (Exception ex)
            {
                // Validation messages marked "##" reach the caller. Any other failure is reported
                // only as false, and the flags stay as they were.
                if (ex.Message.StartsWith("##")) throw;
                return false;
            }
        }
    }
}
