/*
 * Gathers one customer's details and activity for display, requesting each piece from GetData by
 * CustomerId and turning the returned async sequences into observable collections with
 * LoadCollection. OnAppearing raises the busy flag and awaits LoadCustomerData, which runs the
 * details and transaction-history loaders side by side. The bill, order and receipt summaries and
 * the pending orders load only when LoadTransactionHistoryofCustomer or
 * LoadCustomerPendingOrderData is called. Every private loader catches its own exception, shows a
 * connectivity message and returns null or an empty default, so a failed request shows up as
 * missing data rather than as an exception.
 */
using CyveZo;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using TelmeVel.DataModels;

namespace TorroVan.ViewModels
{
    /// <summary>
    /// View model for the customer information screen: details, transaction history, recent bills,
    /// orders, collections and pending orders, all loaded by CustomerId.
    /// </summary>
    public class CustomerInformationViewModel : ViewModelBaseClass
    {
        int _CustomerId;
        /// <summary>
        /// Starts as an empty object rather than null, so CustomerData can be read before the first
        /// load finishes.
        /// </summary>
        CyveZo.GetLedgerIdInfoForSalesType _CustomerData = new();

        ObservableCollection<CyveZo.TransactionHistoryType> _CustomerTransactionHistory = new();
        SalesOrderMaster _SalesOrderData;
        /// <summary>
        /// Also starts as an empty object, so SelectedOrder is not null until a view assigns one.
        /// </summary>
        MobOnlineGetCustomerPendingSalesOrderType _SelectedOrder = new();
        ObservableCollection<MobOnlineGetCustomerPendingSalesOrderType> _CustomerPendingOrder = new();
        ObservableCollection<MobOnlineGetCustomerWiseBillSummaryType> _CustomerRecentBillingHistory = new();
        ObservableCollection<MobOnlineGetCustomerWiseOrderSummaryType> _CustomerRecentOrderHistory = new();
        ObservableCollection<MobOnlineGetCustomerWiseReceiptsSummaryType> _CustomerRecentCollectionHistory = new();

        public SalesOrderMaster SalesOrderData { get => _SalesOrderData; set { _SalesOrderData = value; OnPropertyChanged(nameof(SalesOrderData)); } }
        /// <summary>
        /// CustomerId must be set before OnAppearing or any of the loaders run, because every
        /// request is made with it.
        /// </summary>
        public int CustomerId { get => _CustomerId; set { _CustomerId = value; OnPropertyChanged(nameof(CustomerId)); } }
        public GetLedgerIdInfoForSalesType CustomerData { get => _CustomerData; set { _CustomerData = value; OnPropertyChanged(nameof(CustomerData)); } }
        public ObservableCollection<CyveZo.TransactionHistoryType> CustomerTransactionHistory { get => _CustomerTransactionHistory; set { _CustomerTransactionHistory = value; OnPropertyChanged(nameof(CustomerTransactionHistory)); } }
        public ObservableCollection<MobOnlineGetCustomerPendingSalesOrderType> CustomerPendingOrder { get => _CustomerPendingOrder; set { _CustomerPendingOrder = value; OnPropertyChanged(nameof(CustomerPendingOrder)); } }
        public ObservableCollection<MobOnlineGetCustomerWiseBillSummaryType> CustomerRecentBillingHistory { get => _CustomerRecentBillingHistory; set { _CustomerRecentBillingHistory = value; OnPropertyChanged(nameof(CustomerRecentBillingHistory)); } }
        public ObservableCollection<MobOnlineGetCustomerWiseOrderSummaryType> CustomerRecentOrderHistory { get => _CustomerRecentOrderHistory; set { _CustomerRecentOrderHistory = value; OnPropertyChanged(nameof(CustomerRecentOrderHistory)); } }
        public ObservableCollection<MobOnlineGetCustomerWiseReceiptsSummaryType> CustomerRecentCollectionHistory { get => _CustomerRecentCollectionHistory; set { _CustomerRecentCollectionHistory = value; OnPropertyChanged(nameof(CustomerRecentCollectionHistory)); } }
        /// <summary>
        /// SetProperty stores the value first, and then OnItemSelected runs. That handler returns
        /// on null and does nothing else.
        /// </summary>
        public MobOnlineGetCustomerPendingSalesOrderType SelectedOrder { get => _SelectedOrder; set { SetProperty(ref _SelectedOrder, value); OnItemSelected(value); } }

        /// <summary>
        /// The constructor sets only the title. No data is requested until OnAppearing or one of
        /// the public load methods runs.
        /// </summary>
        public CustomerInformationViewModel()
        {
            Title = "Outlet Information";

        }
        public LedgerInfoSalesVoucher GetLedgerInfo() => new()
        {
            LedgerId = CustomerId,
            LedgerName = CustomerData.LedgerName,
            Address = CustomerData.Add1,
            Tin = CustomerData.TinNo,
            BillWiseCreditLimit = Convert.ToDouble(CustomerData.BillWiseCreditLimit),
            BillWiseCreditDays = CustomerData.BillWiseCreditDays,
            OverallCreditLimit = Convert.ToDouble(CustomerData.OverallCreditLimit),
            MaxNoOfPendingBills = CustomerData.MaxNoOfPendingBills,
            SeriesWiseBlocking = CustomerData.SeriesWiseBlocking,
            BalAmt = Convert.ToDouble(CustomerData.BalAmt),
            PriceListId = CustomerData.PriceListId,
            PriceListName = CustomerData.PriceListName,
            PendingBillCount = CustomerData.PendingBillCount,
            PendingBillDayCount = CustomerData.PendingBillDayCount,
            BillAmt = Convert.ToDouble(CustomerData.BalAmt),
            SalesBillSeries = CustomerData.SalesBillSeries,
            PurchaseBillSeries = CustomerData.PurchaseBillSeries,
            CustomerEmail = CustomerData.EmailId
        };
        /// <summary>
        /// Runs the details request and the transaction-history request at the same time. It is
        /// awaited only by OnAppearing.
        /// </summary>
        private async Task LoadCustomerData()
        {
            // The index order in this list matches the casts below, so keep the two in step.
            List<Task> tasks = new()
            {
                LoadCustomerInformation(),
                LoadCustomerTransactionHistory()

            };


            // The loaders catch request errors themselves, so a failed request arrives here as a
            // null or default result and WhenAll completes normally.
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
            // If the request failed, this is null, and CustomerData becomes null. Then
            // GetLedgerInfo will throw.
            CustomerData = ((Task<GetLedgerIdInfoForSalesType>)tasks[0]).Result;

            // Reading Result does not block, because WhenAll has already completed both tasks.
            CustomerTransactionHistory = await this.LoadCollection<CyveZo.TransactionHistoryType>(((Task<IAsyncEnumerable<CyveZo.TransactionHistoryType>>)tasks[1]).Result).ConfigureAwait(false);

        }
        /// <summary>
        /// This is not part of OnAppearing, so the pending-order list stays empty until this method
        /// is called.
        /// </summary>
        public async Task LoadCustomerPendingOrderData()
        {
            // When the request fails, LoadOpenOrderHistory returns null and that null is passed on
            // to LoadCollection.
            var ordd = await this.LoadCollection(await LoadOpenOrderHistory()).ConfigureAwait(false);
            // The whole collection is replaced instead of being filled in place, so the
            // PropertyChanged raised by the setter is what tells the view to show the new rows.
            CustomerPendingOrder = ordd;
        }
        public async Task LoadTransactionHistoryofCustomer()
        {
            // Results are read back by position: 0 is bills, 1 is orders, 2 is receipts.
            List<Task> tasks = new()
            {
                LoadCustomerBillingHistory(),
                LoadCustomerOrderHistory(),
                LoadCustomerReceiptHistory()
            };
            // The three summary requests run at once, and the wait ends when the slowest one
            // finishes.
            await Task.WhenAll(tasks.ToArray()).ConfigureAwait(false);
            // Each cast has to name the return type of the loader at the same index. A mismatch
            // throws InvalidCastException at run time.
            CustomerRecentBillingHistory = await this.LoadCollection(((Task<IAsyncEnumerable<CyveZo.MobOnlineGetCustomerWiseBillSummaryType>>)tasks[0]).Result).ConfigureAwait(false);
            // The conversions run one after the other, so the three collections are replaced one
            // at a time and not together.
            CustomerRecentOrderHistory = await this.LoadCollection(((Task<IAsyncEnumerable<CyveZo.MobOnlineGetCustomerWiseOrderSummaryType>>)tasks[1]).Result).ConfigureAwait(false);
            CustomerRecentCollectionHistory = await this.LoadCollection(((Task<IAsyncEnumerable<CyveZo.MobOnlineGetCustomerWiseReceiptsSummaryType>>)tasks[2]).Result).ConfigureAwait(false);

        }
        /// <summary>
        /// Returns the customer's single details record. It is started from LoadCustomerData.
        /// </summary>
        private async Task<GetLedgerIdInfoForSalesType> LoadCustomerInformation()
        {
            // Starts as an empty object, so a failed request returns something that is not null.
            // If the call succeeds but finds no row, FirstOrDefaultAsync returns null instead.
            GetLedgerIdInfoForSalesType Dat = new();
            IsBusy = true;
            try
            {
                // There are two awaits. The first one gets the async sequence from GetData, and
                // the second one takes only its first row. Any further rows are ignored.
                Dat = await (await GetData.GetLedgerIdInfoForSales<GetLedgerIdInfoForSalesType>(CustomerId).ConfigureAwait(false)).FirstOrDefaultAsync().ConfigureAwait(false);
            }
            catch (Exception _Ex)
            {
                // The exception is caught without being shown. The user sees only the generic
                // connectivity message, and the method still returns the empty default object.
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");

            }
            finally
            {
                // The finally block clears the busy flag on success and on failure alike.
                IsBusy = false;
            }
            return Dat;
        }
        /// <summary>
        /// Fetches the transaction history for CustomerId. On failure it returns null.
        /// </summary>
        private async Task<IAsyncEnumerable<CyveZo.TransactionHistoryType>> LoadCustomerTransactionHistory()
        {
            // Ret stays null when the request throws, and LoadCustomerData passes that null on to
            // LoadCollection.
            IAsyncEnumerable<CyveZo.TransactionHistoryType> Ret = null;
            // Each loader sets IsBusy and clears it in finally. When loaders run in parallel, the
            // first one to finish clears the flag while the rest are still loading.
            IsBusy = true;
            try
            {
                Ret = await GetData.TransactionHistory<CyveZo.TransactionHistoryType>(CustomerId).ConfigureAwait(false);
            }
            catch (Exception _Ex)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");

            }
            finally
            {
                IsBusy = false;
            }

            return Ret;
        }
        /// <summary>
        /// Loads the customer's bill summary and returns null if the request fails. It is started
        /// as index 0 by LoadTransactionHistoryofCustomer.
        /// </summary>
        private async Task<IAsyncEnumerable<CyveZo.MobOnlineGetCustomerWiseBillSummaryType>> LoadCustomerBillingHistory()
        {
            IAsyncEnumerable<CyveZo.MobOnlineGetCustomerWiseBillSummaryType> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.MobOnlineGetCustomerWiseBillSummary<CyveZo.MobOnlineGetCustomerWiseBillSummaryType>(CustomerId).ConfigureAwait(false);
            }
            catch (Exception _Ex)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");

            }
            finally
            {
                IsBusy = false;
            }

            return Ret;
        }
        /// <summary>
        /// Loads the customer's order summary and returns null if the request fails. It is read
        /// back as index 1.
        /// </summary>
        private async Task<IAsyncEnumerable<CyveZo.MobOnlineGetCustomerWiseOrderSummaryType>> LoadCustomerOrderHistory()
        {
            IAsyncEnumerable<CyveZo.MobOnlineGetCustomerWiseOrderSummaryType> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.MobOnlineGetCustomerWiseOrderSummary<CyveZo.MobOnlineGetCustomerWiseOrderSummaryType>(CustomerId).ConfigureAwait(false);
            }
            catch (Exception _Ex)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");

            }
            finally
            {
                IsBusy = false;
            }

            return Ret;
        }
        /// <summary>
        /// Loads the customer's receipt summary and returns null if the request fails. It is read
        /// back as index 2.
        /// </summary>
        private async Task<IAsyncEnumerable<CyveZo.MobOnlineGetCustomerWiseReceiptsSummaryType>> LoadCustomerReceiptHistory()
        {
            IAsyncEnumerable<CyveZo.MobOnlineGetCustomerWiseReceiptsSummaryType> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.MobOnlineGetCustomerWiseReceiptsSummary<CyveZo.MobOnlineGetCustomerWiseReceiptsSummaryType>(CustomerId).ConfigureAwait(false);
            }
            catch (Exception _Ex)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");

            }
            finally
            {
                IsBusy = false;
            }

            return Ret;
        }
        /// <summary>
        /// Loads the customer's pending sales orders. It is used only by
        /// LoadCustomerPendingOrderData, which hands the result, null or not, to LoadCollection.
        /// </summary>
        private async Task<IAsyncEnumerable<MobOnlineGetCustomerPendingSalesOrderType>> LoadOpenOrderHistory()
        {
            IAsyncEnumerable<MobOnlineGetCustomerPendingSalesOrderType> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.MobOnlineGetCustomerPendingSalesOrder<MobOnlineGetCustomerPendingSalesOrderType>(CustomerId).ConfigureAwait(false);
            }
            catch (Exception _Ex)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");

            }
            finally
            {
                IsBusy = false;
            }

            return Ret;
        }
        public async Task OnAppearing()
        {
            // The busy flag is set before the load starts, so the screen shows busy straight away.
            // The loaders reset it when they finish.
            IsBusy = true;
            // Because of ConfigureAwait(false), the code after each await in LoadCustomerData can
            // continue off the UI thread. That code includes the property setters that raise
            // PropertyChanged.
            await LoadCustomerData().ConfigureAwait(false);
        }



        /// <summary>
        /// This is async void, so the SelectedOrder setter does not wait for it and cannot observe
        /// any exception it throws.
        /// </summary>
        async void OnItemSelected(MobOnlineGetCustomerPendingSalesOrderType item)
        {
            if (item == null)
                return;
        }
        /// <summary>
        /// The override is empty, so no property of this view model is validated.
        /// </summary>
        protected override void ValidateData(string PropertyName)
        {

        }


    }
}
