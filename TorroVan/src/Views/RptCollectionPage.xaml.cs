/*
 * Shows a collection report page whose view model loads data and offers a popup filter over a list
 * of selectable items. The view model is created in the constructor, disposed and detached when
 * the page disappears or back is pressed, and recreated on the next appearance if the binding
 * context is null. Loading and leaving via back both require internet access; otherwise a message
 * is shown instead. Checkbox changes and the OK button decide category filtering from whether any
 * item is selected, hide the popup, then run the report command.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using TorroVan.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RptCollectionPage : ContentPage
    {
        private RptCollectionViewModel _viewModel;
        private IMessageService _messageService = DependencyService.Get<IMessageService>();
        public RptCollectionPage()
        {
            InitializeComponent();
            FilterListView.ItemTemplate = CreateNameSelectionTemplate();
            BindingContext = _viewModel = new RptCollectionViewModel();
        }
        protected async override void OnDisappearing()
        {
            base.OnDisappearing();
            _viewModel.Dispose();
            BindingContext = null;
        }
        protected async override void OnAppearing()
        {
            base.OnAppearing();

            if (Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
            {
                try
                {
                    // Disappearing disposes the view model and clears the context, so coming back
                    // to the page needs a fresh instance here.
                    if (BindingContext == null)
                    {
                        BindingContext = _viewModel = new RptCollectionViewModel();
                    }
                    await _viewModel.OnAppearing().ConfigureAwait(false);
                }
                catch(Exception ex)
                {
                    // Any failure while loading is reported as a connectivity problem; the message
                    // is the only handling.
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
            if (Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
            {
                // Disposal and the pop are queued on the main thread, while the base result is
                // returned without waiting for them.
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
                // Returning true consumes the back press, so the page stays open while offline.
                _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                return true;
            }
        }
        private void FilterReport_Clicked(object sender, EventArgs e)
        {
            // Filtering is switched on as soon as the popup opens; OK switches it back off if
            // nothing ends up selected.
            _viewModel.EnableCategoryFilter = true;
            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpRptFilter.IsVisible = true;

            });
        }
       
        private void Filter_Ok_Clicked(object sender, EventArgs e)
        {
            // With no items selected, filtering is treated as off.
            if (_viewModel.FilterList.Count(p => p.IsSelected == true) == 0)
            {
                _viewModel.EnableCategoryFilter = false;
            }
            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpRptFilter.IsVisible = false;

            });
            // The command runs only when it reports it can execute.
            if (_viewModel.LoadReportCommand.CanExecute(null))
            {
                _viewModel.LoadReportCommand.Execute(null);
            }
        }

        private void Filter_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Each tick or untick reloads immediately and closes the popup, so every change starts
            // its own load without pressing OK.
            if (_viewModel.FilterList.Count(p => p.IsSelected == true) == 0)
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
