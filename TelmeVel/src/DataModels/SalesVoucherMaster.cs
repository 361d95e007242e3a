/*
 * Holds the state that sales vouchers share and keeps their totals in step with the item lines.
 * Loading and default methods fill the header, customer and account heads from the server. Lines
 * arrive through AddItem, AddItems, ApplyScheme or a derived loader, and each of these ends in
 * AccountTotalsCalc. That method derives every total, the tax summary, the account table and
 * SaveFlg, then calls OnTotalsChanged. Line numbers in SalesItems and in each line's TaxConf must
 * stay equal, because GetItemDet and GetItemTaxDet send them as separate tables that are joined
 * again by item and line number.
 */
using CyveZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using TelmeVel.DatabaseClasses;
using TelmeVel.ViewModels;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// What a sales bill and a sales order share: the customer, the voucher number, the item lines
    /// and the totals computed from their tax components, schemes, and the item, tax and account
    /// tables that a save sends.
    /// </summary>
    public abstract class SalesVoucherMaster : ViewModelBaseClass
    {
        private string _Series = string.Empty;
        private int _Vno;
        private string _VoucherNumber = string.Empty;
        /// <summary>
        /// Set when the object is built; LoadNewVoucherDefaults and ResetToNewVoucher set it to the
        /// current time again.
        /// </summary>
        private DateTime _BillDate = DateTime.Now;
        /// <summary>
        /// Starts as an empty customer record, so it is not null before any customer is set.
        /// </summary>
        private LedgerInfoSalesVoucher _LedgerInfo = new LedgerInfoSalesVoucher();
        private bool _IsCash;
        private string _Narration = string.Empty;
        private double _ItemTotal;
        private double _TaxAbleAmt;
        private double _TaxTotal;
        private double _LineDiscountTotalAmt;
        private double _LineSchemeTotalAmt;
        private double _GrandTotal;
        private double _RoundOff;
        private bool _SaveFlg;
        private ObservableCollection<SalesItemsViewModel> _SalesItems = new ObservableCollection<SalesItemsViewModel>();

        public string Series { get => _Series; set { _Series = value; OnPropertyChanged(nameof(Series)); } }
        public int Vno { get => _Vno; set { _Vno = value; OnPropertyChanged(nameof(Vno)); } }
        public int FinYear { get; set; }
        /// <summary>
        /// Copied from the server's voucher number row by SetVoucherNo.
        /// </summary>
        public bool IsManual { get; set; }
        public string VoucherNumber { get => _VoucherNumber; set { _VoucherNumber = value; OnPropertyChanged(nameof(VoucherNumber)); } }
        public DateTime BillDate { get => _BillDate; set { _BillDate = value; OnPropertyChanged(nameof(BillDate)); } }
        public int LedgerId { get; set; }
        public LedgerInfoSalesVoucher LedgerInfo { get => _LedgerInfo; set { _LedgerInfo = value; OnPropertyChanged(nameof(LedgerInfo)); } }
        public int SalesmanId { get; set; }
        public int GodownId { get; set; }
        public string GodownName { get; set; } = string.Empty;
        public string AgnstSeries { get; set; } = string.Empty;
        public int AgnstVno { get; set; }
        public int AgnstFinYear { get; set; }
        /// <summary>
        /// Also announces IsCredit, which is derived from this value.
        /// </summary>
        public bool IsCash { get => _IsCash; set { _IsCash = value; OnPropertyChanged(nameof(IsCash)); OnPropertyChanged(nameof(IsCredit)); } }
        public bool IsCredit => !IsCash;
        public string Narration { get => _Narration; set { _Narration = value; OnPropertyChanged(nameof(Narration)); } }
        /// <summary>
        /// On by default, so totals are rounded to a whole amount unless a loaded voucher turns it
        /// off.
        /// </summary>
        public bool AutoRoundOff { get; set; } = true;
        public double ItemTotal { get => _ItemTotal; set { _ItemTotal = value; OnPropertyChanged(nameof(ItemTotal)); } }
        public double TaxAbleAmt { get => _TaxAbleAmt; set { _TaxAbleAmt = value; OnPropertyChanged(nameof(TaxAbleAmt)); } }
        /// <summary>
        /// Has no change notice and is set only in AccountTotalsCalc, from the components under
        /// account head 26.
        /// </summary>
        public double SalesAccountVal { get; set; }
        public double TaxTotal { get => _TaxTotal; set { _TaxTotal = value; OnPropertyChanged(nameof(TaxTotal)); } }
        public double LineDiscountTotalAmt { get => _LineDiscountTotalAmt; set { _LineDiscountTotalAmt = value; OnPropertyChanged(nameof(LineDiscountTotalAmt)); } }
        public double LineSchemeTotalAmt { get => _LineSchemeTotalAmt; set { _LineSchemeTotalAmt = value; OnPropertyChanged(nameof(LineSchemeTotalAmt)); } }
        public double RoundOff { get => _RoundOff; set { _RoundOff = value; OnPropertyChanged(nameof(RoundOff)); } }
        public double GrandTotal { get => _GrandTotal; set { _GrandTotal = value; OnPropertyChanged(nameof(GrandTotal)); } }
        /// <summary>
        /// True when ValidateSave accepts the voucher after a recalculation; a derived save clears
        /// it once saved.
        /// </summary>
        public bool SaveFlg { get => _SaveFlg; set { _SaveFlg = value; OnPropertyChanged(nameof(SaveFlg)); } }
        public ObservableCollection<SalesItemsViewModel> SalesItems { get => _SalesItems; set { _SalesItems = value; OnPropertyChanged(nameof(SalesItems)); } }
        /// <summary>
        /// Heads with a nonzero LedgerId add to the grand total. All of them are appended to
        /// AccountDet.
        /// </summary>
        public List<ScreenAccountHeadsType> AccTotals { get; set; } = new List<ScreenAccountHeadsType>();
        public List<TaxSummary_Internal_Type> TaxSummaryList { get; private set; } = new List<TaxSummary_Internal_Type>();
        /// <summary>
        /// Rebuilt by every AccountTotalsCalc and sent as the account table on save.
        /// </summary>
        public DataTable AccountDet { get; private set; } = new DataTable();

        /// <summary>
        /// Common setup: the financial year comes from CompanyInfo, and the user and machine come
        /// from UserInfo.
        /// </summary>
        protected SalesVoucherMaster(string _ScreenName)
        {
            ScreenName = _ScreenName;
            FinYear = Convert.ToInt32(CompanyInfo.FinYrCd);
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
        }

        /// <summary>
        /// For a new voucher: the customer comes from the given ledger info, and the godown and
        /// salesman from the device defaults.
        /// </summary>
        protected SalesVoucherMaster(string _ScreenName, LedgerInfoSalesVoucher __LedgerInfo, MobileDeviceDefaults DeviceDefaultSettings, string _Series) : this(_ScreenName)
        {
            LedgerInfo = __LedgerInfo;
            LedgerId = __LedgerInfo.LedgerId;
            GodownId = DeviceDefaultSettings.GodownId;
            GodownName = DeviceDefaultSettings.GodownName;
            SalesmanId = DeviceDefaultSettings.SalesManId;
            Series = _Series;
        }

        /// <summary>
        /// The account heads of the screen, the next voucher number of the series and the user's
        /// right, for a new voucher dated today.
        /// </summary>
        protected async Task LoadNewVoucherDefaults(string AccountHeadsScreen, int TrnCode, bool RetainNarration)
        {
            // A null result leaves an empty list, so the grand total then has no extra heads.
            var Heads = await GetData.ScreenAccountHeads<ScreenAccountHeadsType>(AccountHeadsScreen).ConfigureAwait(false);
            AccTotals = Heads == null ? new List<ScreenAccountHeadsType>() : await Heads.ToListAsync().ConfigureAwait(false);
            // Uses the Series already set, which the constructor does for new vouchers.
            await SetVoucherNo(TrnCode).ConfigureAwait(false);
            UserAccessLevel = await UserRgtd().ConfigureAwait(false);
            BillDate = DateTime.Now;
            if (!RetainNarration) Narration = string.Empty;
        }

        /// <summary>
        /// If the server returns no row, Vno and IsManual keep their previous values and the number
        /// is rebuilt from them. For example, Series " SO " and Vno 15 give "SO-15".
        /// </summary>
        protected async Task SetVoucherNo(int TrnCode)
        {
            // The last row returned sets the number.
            await foreach (var Row in await GetData.GetVoucherNo(Series, TrnCode, FinYear).ConfigureAwait(false))
            {
                Vno = Row.Vno;
                IsManual = Row.IsManual;
            }
            VoucherNumber = Series.Trim() + "-" + Vno.ToString();
        }

        /// <summary>
        /// Makes the loaded voucher a new one: a fresh number in SAVE mode, dated today, with its
        /// lines kept.
        /// </summary>
        protected async Task ResetToNewVoucher(int TrnCode)
        {
            // Switches from the loaded voucher's mode to SAVE. The lines, customer and totals are
            // not touched.
            SaveMode = "SAVE";
            BillDate = DateTime.Now;
            await SetVoucherNo(TrnCode).ConfigureAwait(false);
        }

        protected async Task LoadLedgerInfo(int _LedgerId)
        {
            // LedgerId changes even if the server returns no row. In that case LedgerInfo keeps
            // the previous customer's details.
            LedgerId = _LedgerId;
            await foreach (var p in await GetData.GetLedgerIdInfoForSales<GetLedgerIdInfoForSalesType>(_LedgerId).ConfigureAwait(false))
            {
                // Each row replaces the whole record, so the last row wins.
                LedgerInfo = new LedgerInfoSalesVoucher
                {
                    LedgerId = _LedgerId,
                    LedgerName = p.LedgerName.Trim(),
                    Address = p.Add1.Trim(),
                    Tin = p.TinNo.Trim(),
                    BillWiseCreditLimit = Convert.ToDouble(p.BillWiseCreditLimit),
                    BillWiseCreditDays = p.BillWiseCreditDays,
                    OverallCreditLimit = Convert.ToDouble(p.OverallCreditLimit),
                    MaxNoOfPendingBills = p.MaxNoOfPendingBills,
                    SeriesWiseBlocking = p.SeriesWiseBlocking,
                    BalAmt = Convert.ToDouble(p.BalAmt),
                    PriceListId = p.PriceListId,
                    PriceListName = p.PriceListName,
                    PendingBillCount = p.PendingBillCount,
                    PendingBillDayCount = p.PendingBillDayCount,
                    SalesBillSeries = p.SalesBillSeries,
                    IsGSTRegistered = p.IsGSTRegistered
                };
            }
        }

        /// <summary>
        /// Adds the line unless its item is already on the voucher.
        /// </summary>
        public void AddItem(SalesItemsViewModel AddDat)
        {
            // A duplicate item is dropped silently and nothing is recalculated. An added line
            // keeps whatever Slno it came with.
            if (!SalesItems.Any(x => x.ItemId == AddDat.ItemId))
            {
                SalesItems.Add(AddDat);
                AccountTotalsCalc();
            }
        }

        /// <summary>
        /// Replaces the lines; an empty list leaves them as they are.
        /// </summary>
        public void AddItems(List<SalesItemsViewModel> ProductList)
        {
            if (ProductList.Count > 0)
            {
                // A new collection replaces the old one, so bound views see a property change
                // rather than item additions.
                SalesItems = new ObservableCollection<SalesItemsViewModel>(ProductList);
                ReCalculateSlno();
                AccountTotalsCalc();
            }
        }

        public void ReCalculateSlno()
        {
            int _Slno = 1;
            foreach (var Row in SalesItems)
            {
                Row.Slno = _Slno;
                foreach (var Tax in Row.TaxConf)
                    Tax.ItemSlno = _Slno;
                _Slno++;
            }
        }

        /// <summary>
        /// Sums the lines, then groups their displayed tax components by ledger: the components
        /// posted to a ledger (the sales account, head 26, and the taxes) make the grand total, with
        /// LINESCHEMEAMOUNT posting as a deduction, plus the screen's other account heads, rounded
        /// to the rupee when AutoRoundOff is on.
        /// </summary>
        public void AccountTotalsCalc()
        {
            // Each line figure is summed across the lines and rounded to two decimals separately.
            ItemTotal = Math.Round(SalesItems.Sum(x => x.ItemTotal), 2);
            TaxAbleAmt = Math.Round(SalesItems.Sum(x => x.Taxable), 2);
            TaxTotal = Math.Round(SalesItems.Sum(x => x.TaxTot), 2);
            LineDiscountTotalAmt = Math.Round(SalesItems.Sum(x => x.LineDiscountAmountTot), 2);
            LineSchemeTotalAmt = Math.Round(SalesItems.Sum(x => x.LineSchemeAmountTot), 2);

            // Only displayed components count. Grouping by ledger, name, ledger flag and account
            // head merges the same component across lines: a tax of 9 on one line and 4.5 on
            // another gives one row of 13.5.
            var Summary = (from b in SalesItems.SelectMany(x => x.TaxConf)
                           where b.IsDisplayed
                           group b by new { b.LedgerId, b.TaxComponentName, b.IsLedger, b.AccountHeadId } into g
                           select new TaxSummary_Internal_Type
                           {
                               LedgerId = g.Key.LedgerId,
                               LedgerName = g.Key.TaxComponentName,
                               IsLedger = g.Key.IsLedger,
                               AccountHeadId = g.Key.AccountHeadId,
                               ValueConverter = g.Key.TaxComponentName == "LINESCHEMEAMOUNT" ? -1 : 1,
                               Amount = Convert.ToDecimal(g.Sum(x => x.ComputedAmount))
                           }).ToList();
            // The shown summary drops rows with zero or negative amounts unless they post to a
            // ledger.
            TaxSummaryList = Summary.FindAll(x => x.Amount > 0 || x.IsLedger);
            OnPropertyChanged(nameof(TaxSummaryList));

            // Rounded on its own; it is stored and saved but not added to PreGrand again.
            SalesAccountVal = Convert.ToDouble(Math.Round(Summary.Where(x => x.AccountHeadId == 26).Sum(x => x.FinalAmount), 2));
            // Ledger components and screen heads with a LedgerId are each rounded to two decimals
            // before they are added.
            double PreGrand = Convert.ToDouble(Math.Round(Summary.Where(x => x.IsLedger).Sum(x => x.FinalAmount), 2))
                + Convert.ToDouble(Math.Round(AccTotals.Where(x => x.LedgerId != 0).Sum(x => x.FinalAmount), 2));
            // Math.Round rounds to even by default. A PreGrand of 1234.56 gives RoundOff 0.44 and
            // GrandTotal 1235, while 1234.5 rounds to 1234 and gives -0.5. With AutoRoundOff off,
            // RoundOff keeps its last value, such as a loaded one, and is still added.
            if (AutoRoundOff)
                RoundOff = Math.Round(Math.Round(PreGrand) - PreGrand, 2);
            GrandTotal = Math.Round(PreGrand + RoundOff, 2);

            // The account table holds the same rows as TaxSummaryList, then every screen head,
            // including heads with LedgerId 0 that the grand total leaves out.
            var AccRows = Summary.Where(x => x.IsLedger || x.Amount > 0).Select(x => new ScreenAccountHeadsType
            {
                LedgerId = x.LedgerId,
                LedgerName = x.LedgerName,
                Amount = x.Amount,
                ValueConverter = x.ValueConverter
            }).ToList();
            AccRows.AddRange(AccTotals);
            AccountDet = Util.ToDataTable(AccRows);
            // SaveFlg follows the new totals. The hook runs last, so derived classes see the
            // finished figures.
            SaveFlg = ValidateSave();
            OnTotalsChanged();
        }

        /// <summary>
        /// Called after every recalculation, that is after every change of the lines.
        /// </summary>
        protected virtual void OnTotalsChanged()
        {
        }

        /// <summary>
        /// Looks up the scheme that applies to the line's item, quantity and value on the bill date
        /// (SchemeId -1: whichever applies, otherwise only that scheme) and puts its discount on the
        /// line. A scheme that gives free goods sets the free quantity on the line of its free
        /// product, adding that line when the product is not on the voucher yet. Returns the free
        /// product's item id, or 0.
        /// </summary>
        public async Task<int> ApplyScheme(SalesItemsViewModel Line, int SchemeId = -1)
        {
            // A missing line, or one with no item, leaves everything as it is and skips the
            // recalculation.
            if (Line == null || Line.ItemId == 0) return 0;
            // The date is sent as month/day/year in the invariant culture, whatever the device's
            // culture is.
            var Schemes = await (await GetData.GetItemSchemeDet<GetItemSchemeDetType>(Line.ItemId, Line.Qty, BillDate.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture), Line.ItemTotal).ConfigureAwait(false)).ToListAsync().ConfigureAwait(false);
            // The first scheme in the server's order wins. When a SchemeId is given and that
            // scheme is not returned, no scheme applies.
            var Scheme = Schemes.FirstOrDefault(x => SchemeId == -1 || x.SchemeId == SchemeId);
            // With no scheme, both discount fields are reset to 0, which clears any earlier scheme
            // on the line.
            Line.LineSchemePercent = Scheme == null ? 0 : Convert.ToDouble(Scheme.DiscPer);
            Line.LineSchemeAmount = Scheme == null ? 0 : Convert.ToDouble(Scheme.DiscAmt);
            int FreeProductId = 0;
            if (Scheme != null && Scheme.FreeQty > 0 && Scheme.FreeProdId != 0)
            {
                FreeProductId = Scheme.FreeProdId;
                // The free goods go on the existing line of that product when there is one.
                var FreeLine = SalesItems.FirstOrDefault(x => x.ItemId == FreeProductId);
                if (FreeLine == null)
                {
                    // LoadItemLine gives the new line the number Count + 1, and the renumbering
                    // below keeps it in order.
                    FreeLine = await LoadItemLine(FreeProductId).ConfigureAwait(false);
                    SalesItems.Add(FreeLine);
                }
                // The scheme's free quantity replaces the line's previous free quantity rather
                // than adding to it.
                FreeLine.FQty = Scheme.FreeQty;
            }
            // Renumbering and recalculation run in every case, including when no scheme applied.
            ReCalculateSlno();
            AccountTotalsCalc();
            return FreeProductId;
        }

        /// <summary>
        /// A new line of the item with no quantity yet: its master data in the voucher's godown and
        /// price list, and its tax components for this customer.
        /// </summary>
        protected async Task<SalesItemsViewModel> LoadItemLine(int ItemId)
        {
            // The line is numbered after the existing lines and takes the customer's price list.
            var Line = new SalesItemsViewModel { Slno = SalesItems.Count + 1, PriceListId = LedgerInfo.PriceListId };
            // Row values overwrite the new line's fields. If no row comes back, the line keeps
            // ItemId 0 and its defaults, and GetItemDet leaves it out.
            await foreach (var Row in await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_SalesItemAdd>("SalesItemAdd", ItemId, LedgerInfo.PriceListId, LedgerId, GodownId).ConfigureAwait(false))
            {
                Line.ItemId = Convert.ToInt32(Row.ItemId);
                Line.ItemName = Row.ItemName.Trim();
                Line.ItemBaseUnitId = Row.UnitId;
                Line.ItemBaseUnitName = Row.UnitName.Trim();
                Line.InputUnitList = new ObservableCollection<string> { Row.UnitName.Trim(), "OUTER", "CASES" };
                Line.NosPerOuter = Row.NosPerOuter;
                Line.OuterPerCase = Row.OuterPerCase;
                Line.Unit = Row.LastSInputUnit.Trim();
                Line.MRP = Convert.ToDouble(Row.Mrp);
                Line.InputRate = Convert.ToDouble(Row.SelRate);
                Line.ItemTaxConfId = Row.TaxConfId;
                Line.TaxPer = Convert.ToDouble(Row.TaxPer);
                Line.TaxableInclusiveOfScheme = Row.TaxableInclusiveOfScheme;
                Line.Stock = Convert.ToDouble(Row.StockBalance);
                Line.Cost = Convert.ToDouble(Row.Cost);
            }
            // Runs after the loop because it needs the ItemTaxConfId read there, and each
            // component takes the line's Slno.
            var TaxConf = await GetData.PurchaseWindowTaxConf<PurchaseWindowTaxConfType>("GetItemTaxConfiguration " + LedgerId + ", " + ItemId + ", " + Line.ItemTaxConfId + ",'S'").ConfigureAwait(false);
            Line.TaxConf = new ObservableCollection<SalesItemTaxConfiguration>((await TaxConf.ToListAsync().ConfigureAwait(false)).Select(b => ToSalesTaxConf(b.TaxComponentSlNo, ItemId, Line.Slno, b.TaxComponentId, b.TaxComponentName, b.TaxComponentHashString, b.AssesableValueFormula,
                b.AssesablePercentage, b.ComponentPercentage, b.IsBaseTax, b.IsTax, b.IsLedger, b.IsDisplayed, b.LedgerId, b.AccountHeadId)));
            return Line;
        }

        /// <summary>
        /// Trims the three text fields and converts the decimal percentages to double. Trim on a
        /// null string throws, so these fields must not be null.
        /// </summary>
        protected static SalesItemTaxConfiguration ToSalesTaxConf(int TaxComponentSlNo, int ItemId, int ItemSlno, int TaxComponentId, string TaxComponentName, string TaxComponentHashString, string AssesableValueFormula,
            decimal AssesablePercentage, decimal ComponentPercentage, bool IsBaseTax, bool IsTax, bool IsLedger, bool IsDisplayed, int LedgerId, int AccountHeadId)
        {
            return new SalesItemTaxConfiguration(ItemId, ItemSlno)
            {
                TaxComponentSlNo = TaxComponentSlNo,
                TaxComponentId = TaxComponentId,
                TaxComponentName = TaxComponentName.Trim(),
                TaxComponentHashString = TaxComponentHashString.Trim(),
                AssesableValueFormula = AssesableValueFormula.Trim(),
                AssesablePercentage = Convert.ToDouble(AssesablePercentage),
                ComponentPercentage = Convert.ToDouble(ComponentPercentage),
                IsBaseTax = IsBaseTax,
                IsTax = IsTax,
                IsLedger = IsLedger,
                IsDisplayed = IsDisplayed,
                LedgerId = LedgerId,
                AccountHeadId = AccountHeadId
            };
        }

        /// <summary>
        /// The checks a save makes; a failure carries the "##" mark, so the page shows its text.
        /// </summary>
        protected void ValidateForSave(string SeriesName)
        {
            // Renumbering and recalculation come first so the checks see current totals. The
            // checks run in order, and the first failure throws.
            ReCalculateSlno();
            AccountTotalsCalc();
            if (Series.Trim() == "") throw new Exception("## Please Select " + SeriesName + " Series");
            if (GrandTotal < 0) throw new Exception("## Grand Total Less Than Zero");
            // Free quantity counts, so a voucher with only free goods passes this check.
            if (SalesItems.Sum(x => x.Qty + x.FQty) == 0) throw new Exception("## No Items to Save");
            if (!Util.ValidateInputDate(SftInfo, BillDate, CompanyInfo.FinYearBegining)) throw new Exception("## Invalid Date");
        }

        /// <summary>
        /// The same checks as ValidateForSave without the series check, returned as a bool for
        /// SaveFlg.
        /// </summary>
        private bool ValidateSave()
        {
            return GrandTotal >= 0 && SalesItems.Sum(x => x.Qty + x.FQty) > 0 && Util.ValidateInputDate(SftInfo, BillDate, CompanyInfo.FinYearBegining);
        }

        protected DataTable GetItemDet()
        {
            // Lines with no item are left out of the item table.
            var List = from b in SalesItems
                       where b.ItemId != 0
                       select new
                       {
                           b.Slno, b.ItemId, b.MRP, b.Unit, b.Qty, b.FQty, b.InputRate, b.LineDiscountPercent, b.LineDiscountAmount, b.LineSchemePercent, b.LineSchemeAmount,
                           b.ItemTotal, b.LineDiscountAmountTot, b.LineSchemeAmountTot, b.Taxable, b.TaxTot, b.LineTotal, b.ItemBaseUnitId, b.ItemTaxConfId, b.PriceListId,
                           b.SalesMargin, b.MarginOnMrp, b.OuterPerCase, b.NosPerOuter, b.MaintainBatch, b.MaintainPartNo, b.MrpTax, b.MrpInclOfTax, b.TaxableInclusiveOfScheme,
                           b.BaseUnitQty, b.BaseUnitRate, b.OuterQty, b.OuterRate, b.CaseQty, b.CaseRate, b.Cost, b.BatchId, b.OrdSeries
                       };
            return Util.ToDataTable(List.ToList());
        }

        protected DataTable GetItemTaxDet()
        {
            var List = from q in SalesItems.SelectMany(x => x.TaxConf)
                       select new
                       {
                           q.TaxComponentSlNo, q.ItemId, q.ItemSlno, q.TaxComponentId, q.TaxComponentName, q.TaxComponentHashString, q.AssesableValueFormula,
                           q.AssesablePercentage, q.ComponentPercentage, q.AssesableAmount, q.ComputedAmount, q.IsBaseTax, q.IsTax, q.IsLedger, q.IsDisplayed,
                           q.LedgerId, q.AccountHeadId
                       };
            return Util.ToDataTable(List.ToList());
        }

        /// <summary>
        /// Each use builds a new SaveData from the current CompanyInfo, SftInfo and UserInfo.
        /// </summary>
        protected SaveData Sd => new SaveData(CompanyInfo, SftInfo, UserInfo);

        /// <summary>
        /// The same three units that LoadItemLine offers: the trimmed base unit, OUTER and CASES.
        /// </summary>
        protected static ObservableCollection<string> LoadUnitList(string BaseUnit)
        {
            return new ObservableCollection<string> { BaseUnit.Trim(), "OUTER", "CASES" };
        }

        /// <summary>
        /// No per-property checks are made for sales vouchers.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {
        }
    }
}
