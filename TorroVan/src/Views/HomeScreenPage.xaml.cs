/*
 * Backs a Xamarin.Forms home page that shows a summary list and lets the user configure or reset
 * the device, checking for internet access before loading, configuring or going back. The page
 * uses a HomeScreenViewModel as its binding context, disposes it when hidden, and creates a new
 * one on the next appearance. The configuration popup opens after LoadListsCommand runs and closes
 * after SetDeviceDefaults returns. All messages go through the IMessageService resolved from
 * DependencyService.
 */
using TorroVan.ViewModels;
using TorroVan.Views;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace TorroVan.Views
{
    public partial class HomeScreenPage : ContentPage
    {
        private readonly IMessageService _messageService = DependencyService.Get<IMessageService>();
        private HomeScreenViewModel _viewModel;

        public HomeScreenPage()
        {
            InitializeComponent();
            // Each row of SummaryListView is built by SummaryRowTemplate.LoadDataTemplate.
            SummaryListView.ItemTemplate = new DataTemplate(new SummaryRowTemplate().LoadDataTemplate);
            BindingContext = _viewModel = new HomeScreenViewModel();
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            // Setting the context to null afterwards is what tells OnAppearing that the disposed
            // view model must be replaced.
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
                    // A null context means the page was hidden earlier, so a new view model is
                    // created and bound.
                    if (BindingContext == null)
                    {
                        BindingContext = _viewModel = new HomeScreenViewModel();
                    }

                    await _viewModel.OnAppearing().ConfigureAwait(false);
                }
                catch (Exception e)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "DormeFen");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "DormeFen");
            }
        }

        protected override bool OnBackButtonPressed()
        {
            // Without internet, returning true consumes the back press, so the user stays on the
            // page.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                _messageService.ShowAsync("No Connectivity", "DormeFen");

                return true;
            }
            else
            {
                return base.OnBackButtonPressed();
            }
        }

        private async void Config_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // Configuration opens only while the device is unconfigured; otherwise the user is
                // told to reset first.
                if (!_viewModel.DeviceAppConfigStatus)
                {
                    if (_viewModel.LoadListsCommand.CanExecute(null))
                    {
                        _viewModel.LoadListsCommand.Execute(null);

                        Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(
                            () =>
                            {
                                PopUpConfigFilter.IsVisible = true;
                            }
                        );
                    }
                }
                else
                {
                    await _messageService.ShowAsync("Reset Device to Reconfigure, Please have access to Horizon Live Account Login Details", "DormeFen");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "DormeFen");
            }
        }

        private async void Reset_Clicked(object sender, EventArgs e)
        {
            // Resets only when ShowAsync returns true for this prompt.
            if (await _messageService.ShowAsync("Reset Device to Reconfigure, Please have access to Horizon Live Account Login Details", true, "DormeFen"))
            {
                _viewModel.DeviceConfReset();
                // Ending the process right after the reset means the app has to be started again.
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }

        private void Button_Clicked(object sender, EventArgs e)
        {
        }

        private void Config_Ok_Clicked(object sender, EventArgs e)
        {
            // The popup is hidden whether or not saving worked; the messages are not awaited.
            if (_viewModel.SetDeviceDefaults())
            {
                _messageService.ShowAsync("Default Settings Saved", "DormeFen");
            }
            else
            {
                _messageService.ShowAsync("Unable to Save Configuration", "DormeFen");
            }

            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(
                () =>
                {
                    PopUpConfigFilter.IsVisible = false;
                }
            );
        }
    }
}
