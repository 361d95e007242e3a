/*
 * Code-behind for a sales report page that owns one RptSalesViewModel, shows a filter popup and
 * reloads the report through the view model's LoadReportCommand. The view model is disposed and
 * unbound whenever the page disappears or back navigation goes ahead, and it is rebuilt on the
 * next appearance. Loading, and leaving by back button, only go ahead when the device reports
 * Internet access.
 */
using System;
using System.Linq;
using CyveZo;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan.ViewModels;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RptSalesPage : ContentPage
    {
        private RptSalesViewModel _viewModel;
        readonly IMessageService _messageService = DependencyService.Get<IMessageService>();

        public RptSalesPage()
        {
            InitializeComponent();            
            BindingContext = _viewModel = new RptSalesViewModel();           
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            _viewModel?.Dispose();
            BindingContext = null;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Show No Connectivity message
            if (!Connectivity.NetworkAccess.Equals(NetworkAccess.Internet))
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                return;
            }

            try
            {
                // OnDisappearing disposes the view model and clears BindingContext, so a page that
                // is shown again needs a fresh view model before loading.
                if (BindingContext is null)
                {
                    BindingContext = _viewModel = new RptSalesViewModel();
                }
                await _viewModel.OnAppearing().ConfigureAwait(false);
            }
            catch (Exception)
            {
                await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
            }
        }

        /// <summary>
        /// Returning true while offline blocks the back navigation and keeps the user on the page.
        /// Otherwise the view model is disposed, unbound and the page popped on the main thread,
        /// and the base result is returned.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // Show No Connectivity message
            if(!Connectivity.NetworkAccess.Equals(NetworkAccess.Internet))
            {
                _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                return true;
            }

            MainThread.BeginInvokeOnMainThread(async () =>
            {
                _viewModel?.Dispose();
                BindingContext = null;
                await Navigation.PopAsync();
            });

            return base.OnBackButtonPressed();
        }

        /// <summary>
        /// The category filter is switched on before the popup opens. The OK handler switches it
        /// back off if nothing ends up selected.
        /// </summary>
        void FilterReport_Clicked(System.Object sender, EventArgs e)
        {
            var enableCategoryFilter = true;
            _viewModel.EnableCategoryFilter = enableCategoryFilter;

            MainThread.BeginInvokeOnMainThread(() => {PopUpRptFilter.IsVisible = true; });
        }

        void Filter_Ok_Clicked(System.Object sender, EventArgs e)
        {
            // With zero selected items the category filter is turned off. Otherwise the flag keeps
            // whatever value it already has before the report reloads.
            var countSelection = _viewModel.FilterList.Count(p => p.IsSelected);
            if(countSelection is 0)
            {
                _viewModel.EnableCategoryFilter = false;
            }

            MainThread.BeginInvokeOnMainThread(() => { PopUpRptFilter.IsVisible = false; });
            
            // Run load reports command
            if (_viewModel.LoadReportCommand.CanExecute(null))
            {
                _viewModel.LoadReportCommand.Execute(null);
            }
        }

        void Filter_CheckedChanged(System.Object sender, CheckedChangedEventArgs e)
        {
            // Get number of selected items in the list
            var countSelection = _viewModel.FilterList.Count(p => p.IsSelected);
            // The flag follows the current selection: for example, two checked items give true and
            // zero give false. Each change also closes the popup and reloads the report.
            if (countSelection is 0)
            {
                _viewModel.EnableCategoryFilter = false;
            }
            else
            {
                _viewModel.EnableCategoryFilter = true;
            }

            MainThread.BeginInvokeOnMainThread(() => { PopUpRptFilter.IsVisible = false; });

            // Run load reports command
            if (_viewModel.LoadReportCommand.CanExecute(null))
            {
                _viewModel.LoadReportCommand.Execute(null);
            }
        }
    }
}
