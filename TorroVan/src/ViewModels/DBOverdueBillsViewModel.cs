/*
 * Shows the dashboard list of overdue bills for the salesman configured on the device, with a
 * rounded total of their balances and a row count. LoadReportCommand runs LoadReportData, which
 * fetches the rows through ExecuteLoadReportData, replaces ReportData and raises change notices
 * for ReportTotal and ReportCount. A failed fetch shows a connectivity message, and the load goes
 * on with a null result.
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
    public class DBOverdueBillsViewModel : ViewModelBaseClass
    {
        /// <summary>
        /// Captured from the device defaults at construction and passed unchanged to every fetch.
        /// </summary>
        private Int32 SalesManId = HorizonMainClass.DeviceAppDefaults.SalesManId;
        private List<MobOnlineDashBoardOverdueBillsType> SourceData { get; set; }
        private ObservableCollection<MobOnlineDashBoardOverdueBillsType> _ReportData = new ObservableCollection<MobOnlineDashBoardOverdueBillsType>();
        public ObservableCollection<MobOnlineDashBoardOverdueBillsType> ReportData
        {
            get => _ReportData;
            set
            {
                _ReportData = value;
                OnPropertyChanged("ReportData");
            }
        }
        public Double ReportTotal => GetReportTotal();
        public Double ReportCount => GetReportCount();

        public Command LoadReportCommand
        {
            get
            {
                return new Command(new Action(async () => { await LoadReportData().ConfigureAwait(false); }));
            }
        }
        public DBOverdueBillsViewModel()
        {
            Title = "Overdue Bills";
        }
        private async Task LoadReportData()
        {
            // The two notices must follow the assignment. ReportTotal and ReportCount are computed
            // from ReportData on read and have no setter to raise them.
            ReportData = await LoadCollection<MobOnlineDashBoardOverdueBillsType>(await ExecuteLoadReportData().ConfigureAwait(false)).ConfigureAwait(false);
            OnPropertyChanged("ReportTotal");
            OnPropertyChanged("ReportCount");
        }
        private async Task<IAsyncEnumerable<MobOnlineDashBoardOverdueBillsType>> ExecuteLoadReportData()
        {
            IAsyncEnumerable<MobOnlineDashBoardOverdueBillsType> Ret = null;
            IsBusy = true;
            try
            {
                Ret = await GetData.MobOnlineDashBoardOverdueBills<MobOnlineDashBoardOverdueBillsType>(SalesManId).ConfigureAwait(false);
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

        Double GetReportTotal()
        {
            // Sums Balance over the current rows and rounds to two places with Math.Round's
            // default to-even rule. For example, balances 10 and 0.125 sum to 10.125, shown as
            // 10.12; an empty list gives 0.
            return Convert.ToDouble(Math.Round(ReportData.Sum(Pi => Pi.Balance), 2));
        }
        Int32 GetReportCount()
        {
            return ReportData.Count;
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
