/*
 * Shows the dashboard list of counters not yet billed for the salesman configured on the device.
 * LoadReportCommand runs LoadReportData, which fetches the rows through ExecuteLoadReportData,
 * replaces ReportData and then raises change notices for the two computed properties. A failed
 * fetch shows a connectivity message, and the load goes on with a null result.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Collections.Generic;
using Xamarin.Forms;
using TelmeVel;
using CyveZo;

namespace TorroVan.ViewModels
{
    public class DBNonBilledCountersViewModel : ViewModelBaseClass
    {
        /// <summary>
        /// Read once from the device defaults when the view model is constructed, so a later change
        /// to those defaults is not seen by this instance.
        /// </summary>
        private Int32 SalesManId = HorizonMainClass.DeviceAppDefaults.SalesManId;
        private List<MobOnlineDashBoardNonBilledCountersType> SourceData { get; set; }
        private ObservableCollection<MobOnlineDashBoardNonBilledCountersType> _ReportData = new ObservableCollection<MobOnlineDashBoardNonBilledCountersType>();
        public ObservableCollection<MobOnlineDashBoardNonBilledCountersType> ReportData
        {
            get => _ReportData;
            set
            {
                _ReportData = value;
                OnPropertyChanged("ReportData");
            }
        }
        /// <summary>
        /// Computed on every read and not raised by ReportData's setter, which is why
        /// LoadReportData names them in OnPropertyChanged after replacing the list.
        /// </summary>
        public Double ReportTotal => GetReportTotal();
        public Double ReportCount => GetReportCount();

        public Command LoadReportCommand
        {
            get
            {
                return new Command(new Action(async () => { await LoadReportData().ConfigureAwait(false); }));
            }
        }
        public DBNonBilledCountersViewModel()
        {
            Title = "Non Billed Counters";
        }
        private async Task LoadReportData()
        {
            ReportData = await LoadCollection<MobOnlineDashBoardNonBilledCountersType>(await ExecuteLoadReportData().ConfigureAwait(false)).ConfigureAwait(false);
            OnPropertyChanged("ReportTotal");
            OnPropertyChanged("ReportCount");
        }
        private async Task<IAsyncEnumerable<MobOnlineDashBoardNonBilledCountersType>> ExecuteLoadReportData()
        {
            IAsyncEnumerable<MobOnlineDashBoardNonBilledCountersType> Ret = null;
            // IsBusy stays true from here until finally, whether the fetch succeeds or throws.
            IsBusy = true;
            try
            {
                Ret = await GetData.MobOnlineDashBoardNonBilledCounters<MobOnlineDashBoardNonBilledCountersType>(SalesManId).ConfigureAwait(false);
            }
            catch (Exception)
            {
                await _messageServiceVM.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
            finally
            {
                IsBusy = false;
            }
            return Ret;
        }
        Int32 GetReportCount()
        {
            return ReportData.Count;
        }
        Double GetReportTotal()
        {
            return Convert.ToDouble(ReportData.Count);
        }
        public async Task OnAppearing()
        {
            IsBusy = true;
        }
        protected override void ValidateData(string PropertyName)
        {
        }
    }
}
