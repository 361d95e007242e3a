/*
 * A Xamarin.Forms page for the outstanding report that creates its view model, disposes it and
 * clears the binding when the page disappears or back is pressed, and rebuilds it when the page
 * appears again. Both appearing and back navigation check for internet access, and when there is
 * none they show a message instead of loading or leaving. A filter popup is opened by one button
 * and closed by its OK button or by any checkbox change; both of these turn the category filter
 * off when no item is selected and then run the load command if it can execute.
 */
using System;
using System.Linq;
using System.Runtime.ExceptionServices;
using TorroVan.ViewModels;
using CyveZo;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RptOutstandingPage : ContentPage
    {
        RptOutstandingViewModel _viewModel;
        readonly IMessageService _messageService = DependencyService.Get<IMessageService>();

        public RptOutstandingPage()
        {
            InitializeComponent();

            BindingContext = _viewModel = new RptOutstandingViewModel();
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            // The view model is disposed here, so OnAppearing must not reuse it once
            // BindingContext is null.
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
                    // A null context means OnDisappearing ran before, so a fresh view model
                    // replaces the disposed one.
                    if (BindingContext == null)
                    {
                        BindingContext = _viewModel = new RptOutstandingViewModel();
                    }

                    await _viewModel.OnAppearing().ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "DormeFen");
                    return;
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "DormeFen");
                return;
            }
        }
        
        protected override bool OnBackButtonPressed()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {

                // Dispose and pop are queued to the main thread, so they run after this method has
                // already returned.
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
                _ = _messageService.ShowAsync("No Connectivity", "DormeFen");
                // Returning true handles the press, so the page stays open while offline.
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
            // Only an empty selection changes the flag here; otherwise it keeps the true value set
            // when the popup opened.
            if (_viewModel.FilterList.Count(p => p.IsSelected) == 0)
            {
                _viewModel.EnableCategoryFilter = false;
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

        private void Filter_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // The flag follows the selection count, so two checked items give true and none gives
            // false.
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
