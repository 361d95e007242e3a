/*
 * Holds one stock journal voucher that moves items from a source godown to a destination godown,
 * and carries it between the screen and a web service. A new voucher comes from the
 * device-defaults constructor and gets its number from GetData.GetVoucherNo. An existing one is
 * built from its id and filled by LoadStockTransfer, which reads the header row and then its item
 * rows. Items sit in StockTransferItems, and their ItemTotal sum is rounded into GrandTotal. Save
 * checks the header and items, then posts the header and an item DataTable to "SaveStkJournal" and
 * keeps the returned id. Lookup lists, transport details and the e-way bill are handled by
 * separate calls.
 */
using TelmeVel.ViewModels;
using CyveZo;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using System.Threading.Tasks;

namespace TelmeVel.DataModels
{
    /// <summary>
    /// View model for the voucher header and its item list; every property setter raises
    /// OnPropertyChanged so bound controls refresh.
    /// </summary>
    public class StockTransferMaster : ViewModelBaseClass
    {
        /// <summary>
        /// Static, so AddItem calls on every instance queue on one lock; it guards only the
        /// duplicate check and add inside AddItem.
        /// </summary>
        private static readonly object LockObj = new object();

        /// <summary>
        /// Builds a new voucher: Series comes from the device's StockJournalSeries and StkJournalId
        /// stays 0, which LoadStockTransfer reads as nothing to load. Convert.ToInt32 throws on a
        /// non-numeric FinYrCd.
        /// </summary>
        public StockTransferMaster(MobileDeviceDefaults DeviceDefaultSettings)
        {
            ScreenName = "frmStockJournal";
            FinYear = Convert.ToInt32(CompanyInfo.FinYrCd);
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
            Series = DeviceDefaultSettings.StockJournalSeries;

        }

        /// <summary>
        /// Builds an existing voucher: SaveMode "UPDATE" makes SetVoucherNo keep the loaded number,
        /// and Series stays "" until LoadScreenData fills it from the header row.
        /// </summary>
        public StockTransferMaster(int _StkJournalId)
        {
            ScreenName = "frmStockJournal";
            FinYear = Convert.ToInt32(CompanyInfo.FinYrCd);
            UserId = UserInfo.UserId;
            MachineName = UserInfo.MachineName;
            SaveMode = "UPDATE";
            StkJournalId = _StkJournalId;

        }

        /// <summary>
        /// Turns a loaded voucher into a new one: id 0 and mode "SAVE" go into the next save
        /// header, batches are cleared and a fresh number is fetched for the current Series. If the
        /// fetch yields no rows, Vno keeps the loaded number. Example: Series " SJ " and Vno 57
        /// give "SJ-57".
        /// </summary>
        public async Task CreateCopy()
        {
            StkJournalId = 0;
            SaveMode = "SAVE";
            await ResetBillItemOrderInfo().ConfigureAwait(false);

            await foreach (var Val in await GetData.GetVoucherNo(Series, 10, FinYear).ConfigureAwait(false))
            {
                Vno = Val.Vno;
            }

            VoucherNumber = Series.Trim() + "-" + Vno.ToString();
        }

        /// <summary>
        /// Sets BatchId 1 on every item. ValidateBatches treats BatchId 1 on a batch-maintained
        /// item as unallocated, so a copy must have its batches chosen again before Save will pass.
        /// </summary>
        public Task ResetBillItemOrderInfo()
        {

            foreach (var Item in StockTransferItems)
            {
                Item.BatchId = 1;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Does nothing for an id of 0. Load failures are logged inside LoadScreenData and its bool
        /// result is ignored here, so the access level is still read.
        /// </summary>
        public async Task LoadStockTransfer()
        {
            if (StkJournalId != 0)
            {
                await LoadScreenData(StkJournalId).ConfigureAwait(false);

                var _UserAccessLevel = await UserRgtd().ConfigureAwait(false);

                UserAccessLevel = _UserAccessLevel;
            }
        }


        /// <summary>
        /// Reads the access level, then takes the last Vno returned for Series into VoucherNumber;
        /// the explicit notification at the end comes on top of the one the setter already raised.
        /// </summary>
        public async Task LoadNewBillDefaults()
        {
            var _UserAccessLevel = await UserRgtd().ConfigureAwait(false);
            UserAccessLevel = _UserAccessLevel;

            await foreach (var Val in await GetData.GetVoucherNo(Series, 10, FinYear).ConfigureAwait(false))
            {
                Vno = Val.Vno;
            }

            VoucherNumber = Series.Trim() + "-" + Vno.ToString();

            OnPropertyChanged(nameof(VoucherNumber));
        }
        /// <summary>
        /// Renumbers Slno from 1 in collection order. Example: after the second of three rows is
        /// removed, the remaining rows get 1 and 2.
        /// </summary>
        public Task ReCalculateSlno()
        {
            int Slno = 1;
            foreach (var rw in StockTransferItems)
            {
                rw.Slno = Slno;
                Slno += 1;
            }

            return Task.CompletedTask;
        }

        /// <summary>
        /// Adds an item unless one with the same ItemId is already listed; a duplicate is dropped
        /// without notice. The lock makes the check and the add one step. Totals are recomputed
        /// even when AddDat is null or not added.
        /// </summary>
        public async Task AddItem(StockJournalItemsViewModel AddDat)
        {
            if (AddDat != null)
            {
                lock (LockObj)
                {
                    if (StockTransferItems.Count > 0)
                    {
                        if (StockTransferItems.Any(x => x.ItemId == AddDat.ItemId))
                        {
                        }
                        else
                        {
                            StockTransferItems.Add(AddDat);
                        }
                    }
                    else
                    {
                        StockTransferItems.Add(AddDat);
                    }
                }
            }

            await AccountTotalsCalc().ConfigureAwait(false);
        }

        /// <summary>
        /// Replaces the whole collection with the given list, with no dedupe or renumbering. An
        /// empty list leaves the current items and totals as they are.
        /// </summary>
        public void AddItems(List<StockJournalItemsViewModel> ProductList)
        {
            if (ProductList.Count > 0)
            {
                StockTransferItems = new ObservableCollection<StockJournalItemsViewModel>(ProductList);
                AccountTotalsCalc();
            }
        }

        /// <summary>
        /// GrandTotal is the ItemTotal sum rounded to 2 places. Example: 100.456 and 20.1 sum to
        /// 120.556 and give 120.56; an empty list gives 0.
        /// </summary>
        public Task AccountTotalsCalc()
        {
            // Acct Calcs
            double SubTotal = Math.Round(StockTransferItems.Sum(Pi => Pi.ItemTotal), 2);

            GrandTotal = SubTotal;

            return Task.CompletedTask;
        }
        /// <summary>
        /// Reads the header through GetMastDataForViewEdit and copies each row into the header
        /// properties, loading the item rows for the same Id inside the loop. Totals and
        /// VoucherNumber are rebuilt after the loop. Any exception is logged and the method returns
        /// false, leaving whatever was already assigned.
        /// </summary>
        private async Task<bool> LoadScreenData(int Id)
        {
            bool Ret = false;

            try
            {
                // Each header row returned also reloads the item rows for this Id, so the last
                // row's values win.
                await foreach (GetMastDataForViewEditType_StkJournalMaster DataRow in (await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_StkJournalMaster>("StkJournalMaster", Id, 1, 24, 1).ConfigureAwait(false)))
                {
                    //Load data to respective Properties
                    StkJournalId = Convert.ToInt32(DataRow.StkJournalId);
                    Series = DataRow.Series.Trim();
                    Vno = DataRow.Vno;
                    TransactionDate = DataRow.TransactionDate;
                    SourceGodownName = DataRow.SourceGodownName;
                    SourceGodown = DataRow.SourceGodownId;
                    DestinationGodownName = DataRow.DestinationGodown;
                    DestinationGodown = DataRow.DestinationGodownId;
                    Narration = DataRow.Narration;

                    await LoadScreenChildData(Id).ConfigureAwait(false);
                }

                ComputeTotals();

                VoucherNumber = Series.Trim() + "-" + Vno.ToString();

                Ret = true;
            }
            catch (Exception Ex)
            {
                Util.ErrLogger(Ex.Message.ToString(), GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
            }

            return Ret;
        }

        /// <summary>
        /// Maps each child row to an item view model, trimming the text fields and converting the
        /// numeric ones to double. The unit list is the base unit name followed by OUTER and CASES.
        /// The rows are consumed synchronously through ToEnumerable, and the new collection
        /// replaces the old one; on an exception the old items stay and false is returned.
        /// </summary>
        private async Task<bool> LoadScreenChildData(int Id)
        {
            bool Ret = false;

            try
            {
                List<StockJournalItemsViewModel> TempStockJournalItemsList = null;

                //Load Child Data - Start
                TempStockJournalItemsList = (from b in (await GetData.GetMastDataForViewEdit<GetMastDataForViewEditType_StkJournalItemChild>("StkJournalItemChild", Id, 1, 24, 1).ConfigureAwait(false)).ToEnumerable() select new StockJournalItemsViewModel { Slno = b.Slno, ItemName = b.ItemName.ToString().Trim(), ItemId = b.ItemId, BatchId = b.BatchId, ItemBaseUnitId = b.ItemBaseUnitId, ItemBaseUnitName = b.ItemBaseUnitName.ToString().Trim(), InputUnitList = LoadUnitList(b.ItemBaseUnitName.ToString().Trim() + ", OUTER, CASES"), Unit = b.Unit.ToString().Trim(), MRP = Convert.ToDouble(b.MRP), SalesMargin = Convert.ToDouble(b.SalesMargin), MarginOnMrp = Convert.ToDouble(b.MarginOnMrp), OuterPerCase = b.OuterPerCase, NosPerOuter = b.NosPerOuter, MaintainBatch = b.MaintainBatch, MaintainPartNo = b.MaintainPartNo, MrpTax = b.MrpTax, MrpInclOfTax = b.MrpInclOfTax, Qty = Convert.ToDouble(b.Qty), InputRate = Convert.ToDouble(b.InputRate), IsDamaged = b.IsDamaged, IsSubtract = b.IsSubtract, SelRate = Convert.ToDouble(b.SelRate), LandingCost = Convert.ToDouble(b.Cost), BatchNumber = b.BatchName.ToString().Trim(), ManufacturingDate = b.ManufacturingDate.ToString().Trim(), ExpiryDate = b.ExpiryDate.ToString().Trim() }).ToList();

                StockTransferItems = new ObservableCollection<StockJournalItemsViewModel>(TempStockJournalItemsList);

                Ret = true;
            }
            catch (Exception Ex)
            {
                Util.ErrLogger(Ex.Message.ToString(), GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
            }

            return Ret;
        }

        /// <summary>
        /// Splits on commas without trimming. Example: "NOS, OUTER, CASES" gives "NOS", " OUTER"
        /// and " CASES", with the leading spaces kept.
        /// </summary>
        private ObservableCollection<string> LoadUnitList(string UnitList)
        {
            return new ObservableCollection<string>((UnitList.Split(',')).ToList());

        }

        /// <summary>
        /// Same rounding rule as AccountTotalsCalc, called synchronously after a load.
        /// </summary>
        private void ComputeTotals()
        {
            // Acct Calcs
            double SubTotal = Math.Round(StockTransferItems.Sum(Pi => Pi.ItemTotal), 2);
            GrandTotal = SubTotal;

        }

        /// <summary>
        /// Checks run in order: series set, GrandTotal not negative, quantity sum non-zero, batches
        /// allocated, date valid. Any failure throws before anything is posted. Messages that start
        /// with "##" are user-facing and rethrown without logging; other exceptions are logged,
        /// then rethrown. So the method either returns true or throws.
        /// </summary>
        public async Task<bool> Save()
        {
            bool Ret = false;
            try
            {
                if (Series == "")
                {
                    throw new Exception("## Please Select Billing Series");
                }

                if (GrandTotal < 0)
                {
                    throw new Exception("## Grand Total Less Than Zero");
                }

                // The sum covers rows with a non-zero ItemId. Example: quantities 2 and -2 sum to
                // 0 and stop the save as having no items.
                if (getQtyTot() == 0)
                {
                    throw new Exception("## No Items to Save");
                }

                if (await ValidateBatches().ConfigureAwait(false) == false)
                {
                    throw new Exception("## Batch Allocation failed");
                }

                if (Util.ValidateInputDate(SftInfo, TransactionDate, CompanyInfo.FinYearBegining, false) == false)
                {
                    throw new Exception("## Invalid Date");
                }

                // The delete flag only changes SaveMode after all checks have passed, so a voucher
                // marked deleted still has to be valid.
                if (IsDeleted == true)
                {
                    SaveMode = "DELETE";
                }

                var Vno = await SaveStockJournalVoucherWeb().ConfigureAwait(false);

                // The id returned by the service replaces StkJournalId, so a later save of this
                // instance sends the new id.
                StkJournalId = Vno;

                Ret = true;
            }

            catch (Exception Ex)
            {
                if (Ex.Message.ToString().Substring(0, 2) == "##")
                {
                    throw;
                }
                else
                {
                    Util.ErrLogger(Ex.Message.ToString(), GetType().FullName.ToString() + ":" + System.Reflection.MethodBase.GetCurrentMethod().Name, true);
                    throw;
                }
            }

            return Ret;
        }

        /// <summary>
        /// Builds the header object and the item table, resets the API headers and posts both. The
        /// quoted reply is unwrapped: "\"125\"" becomes "125" and gives id 125. A reply of "0"
        /// throws without the "##" prefix, so Save logs it. A non-numeric reply makes
        /// Convert.ToInt32 throw, which Save also logs.
        /// </summary>
        private async Task<int> SaveStockJournalVoucherWeb()
        {
            int Ret = 0;

            var SaveStkJournal = new SaveStockJournal
            {
                StkJournalId = StkJournalId,
                Series = Series,
                Vno = Vno,
                FinYear = FinYear,
                TransactionDate = TransactionDate,
                SourceGodown = SourceGodown,
                DestinationGodown = DestinationGodown,
                PhysicalStkAdjId = PhysicalStkAdjId,
                Narration = Narration,
                GrandTotal = GrandTotal,
                SaveMode = SaveMode
            };

            var SaveDataObj = new Save_StkJournalObject(SaveStkJournal, GetItemDet());

            TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname, SftInfo, UserInfo, false, "");

            string ResString = await TelmeVel.GeneralClasses.WebApiHandler.SaveDataService(SaveDataObj, "SaveStkJournal", "SaveData", false).ConfigureAwait(false);

            ResString = ResString.Replace('"', ' ').Trim();

            if (ResString == "0")
            {
                throw new Exception("Transaction Failed");
            }
            else
            {
                Ret = Convert.ToInt32(ResString);
            }

            return Ret;
        }

        /// <summary>
        /// Builds the item table and sums its Qty column with DataTable.Compute, rounded to 2
        /// places; an empty table gives 0.
        /// </summary>
        private double getQtyTot()
        {
            double GetQtyVal = 0;

            if (GetItemDet().Select().Count() > 0)
            {
                GetQtyVal += Math.Round(Convert.ToDouble(GetItemDet().Compute("Sum(Qty)", "").ToString()), 2);
            }

            return GetQtyVal;
        }

        /// <summary>
        /// Projects every item with a non-zero ItemId into an anonymous row and turns the list into
        /// a DataTable. The member names feed Util.ToDataTable, and getQtyTot's "Sum(Qty)" depends
        /// on the Qty member, so renaming it breaks the quantity check.
        /// </summary>
        private DataTable GetItemDet()
        {
            var CsTmp = StockTransferItems.AsEnumerable().Where(b => b.ItemId != 0).Select(b => new
            {
                Slno = b.Slno,
                ItemId = b.ItemId,
                MRP = b.MRP,
                Unit = b.Unit,
                Qty = b.Qty,
                InputRate = b.InputRate,
                SelRate = b.SelRate,
                ItemTotal = b.ItemTotal,
                LineTotal = b.LineTotal,
                ItemBaseUnitId = b.ItemBaseUnitId,
                ItemTaxConfId = b.ItemTaxConfId,
                SalesMargin = b.SalesMargin,
                MarginOnMrp = b.MarginOnMrp,
                OuterPerCase = b.OuterPerCase,
                NosPerOuter = b.NosPerOuter,
                MaintainBatch = b.MaintainBatch,
                MaintainPartNo = b.MaintainPartNo,
                MrpTax = b.MrpTax,
                MrpInclOfTax = b.MrpInclOfTax,
                OuterRate = b.OuterRate,
                CaseRate = b.CaseRate,
                BaseUnitRate = b.BaseUnitRate,
                BaseUnitQty = b.BaseUnitQty,
                OuterQty = b.OuterQty,
                CaseQty = b.CaseQty,
                LandingCost = b.LandingCost,
                IsDamaged = b.IsDamaged,
                IsSubtract = b.IsSubtract,
                BatchId = b.BatchId
            });

            return Util.ToDataTable(CsTmp.ToList());
        }

        /// <summary>
        /// Fails when any item that maintains batches still has BatchId 1; items with ItemId 0 are
        /// checked too.
        /// </summary>
        private Task<bool> ValidateBatches()
        {
            bool Ret = true;

            if (StockTransferItems.Where(b => b.MaintainBatch == true && b.BatchId == 1).ToList().Count > 0)
            {
                Ret = false;
            }

            return Task.FromResult(Ret);
        }

        /// <summary>
        /// Returns at once in UPDATE mode so a loaded number is kept. Otherwise it takes Vno and
        /// IsManual from the last row returned. The cast must match GetVoucherNo's return type. A
        /// null result leaves Vno unchanged, and VoucherNumber is not rebuilt here.
        /// </summary>
        public async Task SetVoucherNo()
        {
            if (SaveMode == "UPDATE")
            {
                return;
            }

            var TaskArray = new List<Task>();

            TaskArray.Add(GetData.GetVoucherNo(Series, 10, FinYear));

            await Task.WhenAll(TaskArray.ToArray()).ConfigureAwait(false);

            var _GetVoucherNo = ((Task<IAsyncEnumerable<GetVoucherNoType>>)TaskArray[0]).Result;

            if (_GetVoucherNo != null)
            {
                await foreach (GetVoucherNoType DataRow in _GetVoucherNo)
                {
                    Vno = DataRow.Vno;
                    IsManual = DataRow.IsManual;
                }
            }
        }

        /// <summary>
        /// Runs four lookup queries at once and reads the results by index, so the order of the Add
        /// calls must match the indexes 0 to 3. The Selected* notifications let bound pickers look
        /// up the current ids again in the new lists.
        /// </summary>
        public async Task LoadDefaults()
        {
            var TaskArray = new List<Task>();

            TaskArray.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("SupplyType", 0, 0, 0, 0));
            TaskArray.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("SubSupplyType", 0, 0, 0, 0));
            TaskArray.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("TransportationMode", 0, 0, 0, 0));
            TaskArray.Add(GetData.GetInv_Name_Id_List<GetInv_Name_Id_ListType>("TransactionType", 0, 0, 0, 0));

            await Task.WhenAll(TaskArray.ToArray()).ConfigureAwait(false);

            SupplyTypeList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)TaskArray[0]).Result, true);
            SupplySubTypeList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)TaskArray[1]).Result, true);
            TransportModeList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)TaskArray[2]).Result, true);
            TransactionTypeList = new NameIdListObjList(((Task<IAsyncEnumerable<GetInv_Name_Id_ListType>>)TaskArray[3]).Result, true);

            OnPropertyChanged(nameof(SupplyTypeList));
            OnPropertyChanged(nameof(SupplySubTypeList));
            OnPropertyChanged(nameof(TransportModeList));
            OnPropertyChanged(nameof(TransactionTypeList));

            OnPropertyChanged(nameof(SelectedSupplyType));
            OnPropertyChanged(nameof(SelectedSupplySubType));
            OnPropertyChanged(nameof(SelectedTransportMode));
            OnPropertyChanged(nameof(SelectedTransactionType));
        }

        /// <summary>
        /// Passes StkJournalId, which is 0 until Save or a load sets it. The returned string is
        /// always empty.
        /// </summary>
        public async Task<string> GenerateEwayBill()
        {
            string Ret = "";

            GSTNApiServices GSTNaPi = new GSTNApiServices();

            var bll = new EWayBillGetEWayBillResponseDeCryptType();

            await GSTNaPi.GenerateEWayBillStockJournal(StkJournalId);

            return Ret;
        }

        /// <summary>
        /// Copies the transport fields into the payload and posts it, discarding the reply. The
        /// payload's TransportMode gets TransportModeId, not the separate TransportMode property.
        /// </summary>
        public async Task UpdateTransportationDetails()
        {
            var StTran = new EwbTransportDtls();

            StTran.Id = StkJournalId;
            StTran.SupplyType = SupplyTypeId;
            StTran.SubSupplyType = SupplySubTypeId;
            StTran.TransportMode = TransportModeId;
            StTran.TransporterName = TransporterName;
            StTran.TransportedId = TransportedId;
            StTran.TransportDocNumber = TransportDocNumber;
            StTran.TransportDocDate = TransportDocDate;
            StTran.VehicleNumber = VehicleNumber;
            StTran.TransactionType = TransactionTypeId;
            StTran.TransportDistance = TransportDistance;

            TelmeVel.GeneralClasses.WebApiHandler.ResetHeadersWebApiHandler(CompanyInfo.DBname, SftInfo, UserInfo, false, "");

            _ = await TelmeVel.GeneralClasses.WebApiHandler.SaveDataService(StTran, "UpdateTransportationDetailsInStockJournalMaster", "SaveData", false).ConfigureAwait(false);
        }

        /// <summary>
        /// No per-property checks run here; Save does the validation.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {

        }

        #region StkJournal Details

        /// <summary>
        /// Starts empty, so Save's series check fails until a constructor or a load sets it.
        /// </summary>
        private string _Series = "";

        /// <summary>
        /// A display string built as Series-Vno and left out of JSON serialization.
        /// </summary>
        [JsonIgnore]
        public string VoucherNumber
        {
            get
            {
                return _VoucherNumber;
            }
            set
            {
                _VoucherNumber = value;
                OnPropertyChanged(nameof(VoucherNumber));
            }
        }


        private string _VehicleNumber = string.Empty;

        /// <summary>
        /// Set from the clock when the instance is built; a load overwrites it.
        /// </summary>
        private DateTime _TransactionDate = DateTime.Now;
        private int _StkJournalId;
        /// <summary>
        /// The godown ids default to 1, with display names "Main Location"; only the ids go into
        /// the save header.
        /// </summary>
        private int _SourceGodown = 1;
        private int _DestinationGodown = 1;
        private string _Narration = string.Empty;
        private int _Vno;
        private int _FinYear;
        /// <summary>
        /// Default picker ids, used until the user chooses or LoadDefaults lists resolve them.
        /// </summary>
        private int _SupplyTypeId = 2;
        private int _SupplySubTypeId = 10;
        private int _TransportModeId = 1;
        private int _TransactionTypeId = 1;
        private int _TransportMode = 1;
        private string _TransporterName = string.Empty;
        private string _TransportedId = string.Empty;
        private string _TransportDocNumber = string.Empty;
        private DateTime _TransportDocDate = DateTime.Now;
        private int _PhysicalStkAdjId;
        private string _EwayBillNo = string.Empty;
        private string _SourceGodownName = "Main Location";
        private string _DestinationGodownName = "Main Location";
        private double _GrandTotal;
        private int _TransportDistance = 0;
        private bool _IsManual;
        private string _VoucherNumber = "";

        /// <summary>
        /// Starts empty and is replaced by LoadDefaults; the private setter raises nothing, so
        /// LoadDefaults notifies by hand.
        /// </summary>
        public NameIdListObjList SupplyTypeList { get; private set; } = new NameIdListObjList();

        public NameIdListObjList SupplySubTypeList { get; private set; } = new NameIdListObjList();

        public NameIdListObjList TransportModeList { get; private set; } = new NameIdListObjList();

        public NameIdListObjList TransactionTypeList { get; private set; } = new NameIdListObjList();

        /// <summary>
        /// The attribute carries a parameter name and type. The setter also raises
        /// SelectedSupplyType so the picker follows the id.
        /// </summary>
        [ObjectPropertyAttributes("@SupplyTypeId", SqlDbType.Int)]
        public int SupplyTypeId
        {
            get
            {
                return _SupplyTypeId;
            }
            set
            {
                _SupplyTypeId = value;
                OnPropertyChanged(nameof(SupplyTypeId));
                OnPropertyChanged(nameof(SelectedSupplyType));
            }
        }

        [ObjectPropertyAttributes("@SupplySubTypeId", SqlDbType.Int)]
        public int SupplySubTypeId
        {
            get
            {
                return _SupplySubTypeId;
            }
            set
            {
                _SupplySubTypeId = value;
                OnPropertyChanged(nameof(SupplySubTypeId));
                OnPropertyChanged(nameof(SelectedSupplySubType));
            }
        }

        [ObjectPropertyAttributes("@TransportModeId", SqlDbType.Int)]
        public int TransportModeId
        {
            get
            {
                return _TransportModeId;
            }
            set
            {
                _TransportModeId = value;
                OnPropertyChanged(nameof(TransportModeId));
                OnPropertyChanged(nameof(SelectedTransportMode));
            }
        }

        [ObjectPropertyAttributes("@TransactionTypeId ", SqlDbType.Int)]
        public int TransactionTypeId
        {
            get
            {
                return _TransactionTypeId;
            }
            set
            {
                _TransactionTypeId = value;
                OnPropertyChanged(nameof(TransactionTypeId));
                OnPropertyChanged(nameof(SelectedTransactionType));
            }
        }

        /// <summary>
        /// Kept apart from TransportModeId, which is the value UpdateTransportationDetails sends.
        /// </summary>
        [ObjectPropertyAttributes("@TransportMode", SqlDbType.Int)]
        public int TransportMode
        {
            get
            {
                return _TransportMode;
            }
            set
            {
                _TransportMode = value;
                OnPropertyChanged(nameof(TransportMode));
            }
        }


        [ObjectPropertyAttributes("@TransportDistance", SqlDbType.Int)]
        public int TransportDistance
        {
            get
            {
                return _TransportDistance;
            }
            set
            {
                _TransportDistance = value;
                OnPropertyChanged(nameof(TransportDistance));
            }
        }

        [ObjectPropertyAttributes("@TransporterName", SqlDbType.NVarChar)]
        public string TransporterName
        {
            get
            {
                return _TransporterName;
            }
            set
            {
                _TransporterName = value;
                OnPropertyChanged(nameof(TransporterName));
            }
        }

        [ObjectPropertyAttributes("@TransportedId", SqlDbType.NVarChar)]
        public string TransportedId
        {
            get
            {
                return _TransportedId;
            }
            set
            {
                _TransportedId = value;
                OnPropertyChanged(nameof(TransportedId));
            }
        }

        [ObjectPropertyAttributes("@TransportDocNumber", SqlDbType.NVarChar)]
        public string TransportDocNumber
        {
            get
            {
                return _TransportDocNumber;
            }
            set
            {
                _TransportDocNumber = value;
                OnPropertyChanged(nameof(TransportDocNumber));
            }
        }

        [ObjectPropertyAttributes("@TransportDocDate", SqlDbType.Date)]
        public DateTime TransportDocDate
        {
            get
            {
                return _TransportDocDate;
            }
            set
            {
                _TransportDocDate = value;
                OnPropertyChanged(nameof(TransportDocDate));
            }
        }

        [ObjectPropertyAttributes("@EwayBillNo", SqlDbType.NVarChar)]
        public string EwayBillNo
        {
            get
            {
                return _EwayBillNo;
            }
            set
            {
                _EwayBillNo = value;
                OnPropertyChanged(nameof(EwayBillNo));
            }
        }

        public string VehicleNumber
        {
            get
            {
                return _VehicleNumber;
            }
            set
            {
                _VehicleNumber = value;
                OnPropertyChanged(nameof(VehicleNumber));
            }
        }

        public bool IsManual
        {
            get
            {
                return _IsManual;
            }
            set
            {
                _IsManual = value;
                OnPropertyChanged(nameof(IsManual));
            }
        }

        /// <summary>
        /// 0 means not yet saved; Save sets it from the service reply.
        /// </summary>
        public int StkJournalId
        {
            get
            {
                return _StkJournalId;
            }
            set
            {
                _StkJournalId = value;
                OnPropertyChanged(nameof(StkJournalId));
            }
        }
        public string Series
        {
            get
            {
                return _Series;
            }
            set
            {
                _Series = value;
                OnPropertyChanged(nameof(Series));
            }
        }

        public int Vno
        {
            get
            {
                return _Vno;
            }
            set
            {
                _Vno = value;
                OnPropertyChanged(nameof(Vno));
            }
        }
        public int FinYear
        {
            get
            {
                return _FinYear;
            }
            set
            {
                _FinYear = value;
                OnPropertyChanged(nameof(FinYear));
            }
        }

        public DateTime TransactionDate
        {
            get { return _TransactionDate; }
            set { _TransactionDate = value; OnPropertyChanged(nameof(TransactionDate)); }
        }

        public int SourceGodown
        {
            get { return _SourceGodown; }
            set { _SourceGodown = value; OnPropertyChanged(nameof(SourceGodown)); }
        }

        public int DestinationGodown
        {
            get { return _DestinationGodown; }
            set { _DestinationGodown = value; OnPropertyChanged(nameof(DestinationGodown)); }
        }

        public int PhysicalStkAdjId
        {
            get { return _PhysicalStkAdjId; }
            set { _PhysicalStkAdjId = value; OnPropertyChanged(nameof(PhysicalStkAdjId)); }
        }
        public string Narration
        {
            get { return _Narration; }
            set { _Narration = value; OnPropertyChanged(nameof(Narration)); }
        }

        public double GrandTotal
        {
            get { return _GrandTotal; }
            set { _GrandTotal = value; OnPropertyChanged(nameof(GrandTotal)); }
        }

        /// <summary>
        /// Has no backing field: the getter resolves the stored id against the list, and the setter
        /// stores the chosen object's id back.
        /// </summary>
        public NameIdListObj SelectedSupplyType
        {
            get
            {
                return GetSelectedObject(SupplyTypeList, SupplyTypeId);
            }
            set
            {
                SupplyTypeId = SetSelectedObject(value);
                OnPropertyChanged(nameof(SelectedSupplyType));
            }
        }

        public NameIdListObj SelectedSupplySubType
        {
            get
            {
                return GetSelectedObject(SupplySubTypeList, SupplySubTypeId);
            }
            set
            {
                SupplySubTypeId = SetSelectedObject(value);
                OnPropertyChanged(nameof(SelectedSupplySubType));
            }
        }

        public NameIdListObj SelectedTransportMode
        {
            get
            {
                return GetSelectedObject(TransportModeList, TransportModeId);
            }
            set
            {
                TransportModeId = SetSelectedObject(value);
                OnPropertyChanged(nameof(SelectedTransportMode));
            }
        }

        public NameIdListObj SelectedTransactionType
        {
            get
            {
                return GetSelectedObject(TransactionTypeList, TransactionTypeId);
            }
            set
            {
                TransactionTypeId = SetSelectedObject(value);
                OnPropertyChanged(nameof(SelectedTransactionType));
            }
        }

        public string SourceGodownName
        {
            get
            {
                return _SourceGodownName;
            }
            set
            {
                _SourceGodownName = value;
                OnPropertyChanged(nameof(SourceGodownName));
            }
        }

        public string DestinationGodownName
        {
            get
            {
                return _DestinationGodownName;
            }
            set
            {
                _DestinationGodownName = value;
                OnPropertyChanged(nameof(DestinationGodownName));
            }
        }

        private bool _IsDeleted;
        public bool IsDeleted
        {
            get
            {
                return _IsDeleted;
            }
            set
            {
                _IsDeleted = value;
                OnPropertyChanged(nameof(IsDeleted));
            }
        }

        /// <summary>
        /// Replacing the collection raises the change; adding or removing rows directly does not
        /// recompute GrandTotal, which AddItem does by calling AccountTotalsCalc.
        /// </summary>
        private ObservableCollection<StockJournalItemsViewModel> _StockTransferItems = new ObservableCollection<StockJournalItemsViewModel>();
        public ObservableCollection<StockJournalItemsViewModel> StockTransferItems
        {
            get
            {
                return _StockTransferItems;
            }
            set
            {
                _StockTransferItems = value;
                OnPropertyChanged(nameof(StockTransferItems));
            }
        }

        #endregion
    }
}
