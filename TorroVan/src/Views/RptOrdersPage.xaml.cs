/*
 * A Xamarin.Forms page for an orders report that builds its view model, loads it when shown if the
 * device has internet, and disposes it when the page disappears or on back navigation. The same
 * view model is kept in a field and set as the binding context. Clearing BindingContext after
 * disposal is how OnAppearing knows it must build a new one. The filter popup handlers set
 * EnableCategoryFilter from whether any FilterList item is selected, hide the popup and run
 * LoadReportCommand. Offline state and load errors are shown through the message service.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan.ViewModels;
using CyveZo;
using System.Linq;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RptOrdersPage : ContentPage
    {
        private RptOrdersViewModel _viewModel;
        /// <summary>
        /// Fetched once when the page is built, as the global shared instance, and used for every
        /// alert on this page.
        /// </summary>
        private IMessageService _messageService = DependencyService.Get<IMessageService>(Xamarin.Forms.DependencyFetchTarget.GlobalInstance);
        public RptOrdersPage()
        {
            InitializeComponent();
            BindingContext = _viewModel = new RptOrdersViewModel();
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            _viewModel.Dispose();
            BindingContext = null;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // check internet connection
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // A null context means the page was shown before and its view model was
                    // disposed, so returning to the page gets a fresh one.
                    if (BindingContext == null)
                    {
                        BindingContext = _viewModel = new RptOrdersViewModel();
                    }
                    // Any exception from the load lands in the catch below and is reported as a
                    // connectivity problem.
                    await _viewModel.OnAppearing().ConfigureAwait(false);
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

        protected override bool OnBackButtonPressed()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // Disposal and PopAsync are queued on the main thread, so this method returns
                // before they run.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    _viewModel.Dispose();
                    BindingContext = null;
                    await base.Navigation.PopAsync();
                });
                // Return false to go back to previous page
                // Return true to undo back navigation
                return base.OnBackButtonPressed();
            }
            else
            {
                _ = _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                // Returning true cancels the back navigation, so the user stays on the page while
                // offline.
                return true;
            }
        }

        // FIlter Click Function
        private void FilterReport_Clicked(object sender, EventArgs e)
        {
            // Enable Filter
            _viewModel.EnableCategoryFilter = true;
            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpRptFilter.IsVisible = true;
            });
        }
        private void Filter_Ok_Clicked(object sender, EventArgs e)
        {
            // if filter is not selected disable filter/
            if (_viewModel.FilterList.Where(p => p.IsSelected).Count() == 0)
            {
                // Opening the popup turns the filter on, so tapping OK with nothing checked turns
                // it back off and the report loads unfiltered.
                _viewModel.EnableCategoryFilter = false;
            }
            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpRptFilter.IsVisible = false;
            });
            // Fetch filtered report
            if (_viewModel.LoadReportCommand.CanExecute(null))
            {
                _viewModel.LoadReportCommand.Execute(null);
            }
        }

        private void Filter_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Every check or uncheck reloads at once; for example, unchecking the last selected
            // item leaves a count of 0 and turns the filter off.
            if (_viewModel.FilterList.Where(p => p.IsSelected).Count() == 0)
            {
                _viewModel.EnableCategoryFilter = false;
            }
            else
            {
                _viewModel.EnableCategoryFilter = true; ;
            }

            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpRptFilter.IsVisible = false;
            });

            // The load is skipped when the command reports it cannot run.
            if (_viewModel.LoadReportCommand.CanExecute(null))
            {
                _viewModel.LoadReportCommand.Execute(null);
            }
        }
    }
}
