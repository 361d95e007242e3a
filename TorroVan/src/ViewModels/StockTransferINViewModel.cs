/*
 * Fetches the stock transfer in list for the device's godown and exposes it for binding.
 * LoadReportCommand runs LoadReportData, which awaits ExecuteLoadReportData, passes the resulting
 * async sequence through LoadCollection and replaces ReportData. IsBusy stays true while the data
 * is fetched. Any failure shows a connectivity message and passes null on.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using CyveZo;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TorroVan.ViewModels;

public class StockTransferINViewModel : ViewModelBaseClass
{
    /// <summary>
    /// Both values are copied from the device defaults when the view model is constructed, so later
    /// changes to those defaults are not seen here.
    /// </summary>
    int GodownId = HorizonMainClass.DeviceAppDefaults.GodownId, SalesManId = HorizonMainClass.DeviceAppDefaults.SalesManId;

    private List<MobOnlineGetStockTransferInListType> SourceData { get; set; }


    private ObservableCollection<MobOnlineGetStockTransferInListType> _ReportData = new ObservableCollection<MobOnlineGetStockTransferInListType>();

    public ObservableCollection<MobOnlineGetStockTransferInListType> ReportData
    {
        get => _ReportData;
        set
        {
            _ReportData = value;

            OnPropertyChanged(nameof(ReportData));
        }
    }

    /// <summary>
    /// A new Command is built every time this property is read.
    /// </summary>
    public Command LoadReportCommand => new Command(async () => await LoadReportData().ConfigureAwait(false));

    public StockTransferINViewModel()
    {
        Title = "Stock Transfer In";
    }

    private async Task LoadReportData()
    {
        ReportData = await LoadCollection(await ExecuteLoadReportData().ConfigureAwait(false)).ConfigureAwait(false);

        OnPropertyChanged("ReportTotal");
    }

    private async Task<IAsyncEnumerable<MobOnlineGetStockTransferInListType>> ExecuteLoadReportData()
    {
        IAsyncEnumerable<MobOnlineGetStockTransferInListType> Ret = null;

        IsBusy = true;
        try
        {
            Ret = await GetData.MobOnlineGetStockTransferInList<MobOnlineGetStockTransferInListType>(GodownId).ConfigureAwait(false);
        }
        catch (Exception ex)
        {
            // Ret stays null here, so LoadReportData hands null to LoadCollection.
            await _messageServiceVM.ShowAsync("Please Check Connectivity");
        }
        finally
        {
            IsBusy = false;
        }

        return Ret;
    }

    public async Task OnAppearing()
    {
        IsBusy = true;
        return;
    }

    protected override void ValidateData(string PropertyName)
    {
    }
}
