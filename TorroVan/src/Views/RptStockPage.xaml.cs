/*
 * Drives a stock report screen. The constructor builds item templates for the filter chips, the
 * filter list and the report list, then binds a fresh view model. Appearing and back navigation
 * both check for internet access first, and leaving the page disposes the view model and clears
 * the binding, so the next appearance creates a new one. Filter actions set the category-filter
 * flag from the selected filters and rerun the report load command. Tapping a report row copies
 * that item and its item id into the view model, runs the detail command and shows the detail
 * popup.
 */
using TorroVan.ViewModels;
using CyveZo;
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RptStockPage : ContentPage
    {
        private RptStockPageViewModel _viewModel;
        /// <summary>
        /// Resolved once when the page is constructed and used for every connectivity alert on this
        /// page.
        /// </summary>
        private IMessageService _messageService = DependencyService.Get<IMessageService>();
        public RptStockPage()
        {
            InitializeComponent();
            BindableLayout.SetItemTemplate(FilterChipsLayout, CreateSelectionItemTemplate());
            FilterListView.ItemTemplate = CreateFilterItemTemplate();
            ReportListView.ItemTemplate = new DataTemplate(LoadReportItemTemplate);
            // Kept in a field as well as in BindingContext because the handlers call the view
            // model directly.
            BindingContext = _viewModel = new RptStockPageViewModel();
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();

            // Disposing goes together with clearing BindingContext, because OnAppearing treats a
            // null BindingContext as the signal to build a new view model.
            _viewModel.Dispose();
            BindingContext = null;

        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // On the first appearance the constructor's instance is reused; a new one is
                    // created only after OnDisappearing has cleared the binding.
                    if (BindingContext == null)
                    {
                        BindingContext = _viewModel = new RptStockPageViewModel();
                    }
                    // Any exception from the view model's load is caught below and reported as a
                    // connectivity message.
                    await _viewModel.OnAppearing().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                // When offline, the view model is not touched and the page keeps its current
                // contents.
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }
        protected override bool OnBackButtonPressed()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // Dispose and pop are queued on the main thread, so the method returns the base
                // result without waiting for them.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    _viewModel.Dispose();
                    BindingContext = null;
                    await Navigation.PopAsync();
                });
                return base.OnBackButtonPressed();
            }
            else
            {
                _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                // Returning true consumes the back press, so the page stays open while offline.
                return true;
            }

        }

        private void FilterReport_Clicked(object sender, EventArgs e)
        {
            _viewModel.EnableCategoryFilter = true;
            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpRptFilter.IsVisible = true;
            });
            
        }

        private void Filter_Ok_Clicked(object sender, EventArgs e)
        {           

            // If every filter is unchecked, the count is 0 and the flag set on opening is turned
            // off. With any filter selected, the flag stays true.
            if (_viewModel.FilterList.Count(p => p.IsSelected) == 0)
            {
                _viewModel.EnableCategoryFilter = false;
            }

            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpRptFilter.IsVisible = false;
            });


            // The reload is skipped when the command reports that it cannot run.
            if (_viewModel.LoadReportCommand.CanExecute(null))
            {
                _viewModel.LoadReportCommand.Execute(null);
            }

        }

        private void ReportDetail_Ok_Clicked(object sender, EventArgs e)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpRptDataDetailView.IsVisible = false;
            });
        }

        private void ReportDetail_Print_Clicked(object sender, EventArgs e)
        {
            // The print task is started and not awaited, so the handler returns at once.
            _viewModel.PrintReport().ConfigureAwait(false);
        }
        
        private async void TapGestureReportDataList_Tapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // A tap with no selected row does nothing.
                    if (ReportListView.SelectedItem != null)
                    {
                        var waitTimer = new ActivityIndicator();
                        waitTimer.IsRunning = true;
                        waitTimer.Color = Color.Blue;
                        // Assumes the list holds MobOnlineRptItemStockAndOrdersType items; any
                        // other type throws, and the catch below reports it as a connectivity
                        // message.
                        _viewModel.SelectedReportItem = ((MobOnlineRptItemStockAndOrdersType)ReportListView.SelectedItem);
                        _viewModel.ItemId = _viewModel.SelectedReportItem.ItemId;
                        
                        waitTimer.IsRunning = false;
                        if (_viewModel.LoadReportDetailCommand.CanExecute(null))
                        {
                            _viewModel.LoadReportDetailCommand.Execute(null);

                            // The popup is shown only when the detail command could run.
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                PopUpRptDataDetailView.IsVisible = true;
                            });
                        }
                    }

                }
                catch (Exception ex)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
                        
        }
          

        private void Filter_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Each checkbox change recomputes the flag from the whole list, so it can also switch
            // the flag back on, then closes the popup and reloads.
            if (_viewModel.FilterList.Count(p => p.IsSelected) == 0)
            {
                _viewModel.EnableCategoryFilter = false;
            }
            else
            {
                _viewModel.EnableCategoryFilter = true;
            }

            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpRptFilter.IsVisible = false;
            });

            if (_viewModel.LoadReportCommand.CanExecute(null))
            {
                _viewModel.LoadReportCommand.Execute(null);
            }
           
        }
    }
}
