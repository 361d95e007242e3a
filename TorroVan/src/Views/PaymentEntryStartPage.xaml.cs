/*
 * Drives the page that starts payment entry. It creates its view model as the binding context,
 * loads it when the page appears, and opens a new payment entry page on a button click. Each of
 * these network steps first checks for internet access and shows a message instead when offline or
 * when the call throws. Going back disposes the view model and clears the binding before the page
 * is popped.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentEntryStartPage : ContentPage
    {
        IMessageService _messageService = DependencyService.Get<IMessageService>();
        ViewModels.PaymentEntryStartPageViewModel _viewModel;
        public PaymentEntryStartPage()
        {
            InitializeComponent();
            // The view model is kept in a field so the lifecycle handlers can load it and later
            // dispose it.
            BindingContext = _viewModel = new ViewModels.PaymentEntryStartPageViewModel();
        }

        protected async override void OnDisappearing()
        {
            base.OnDisappearing();
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // Any failure while loading is caught below and shown as a connectivity
                    // message.
                    await _viewModel.OnAppearing().ConfigureAwait(false);

                }
                catch (Exception exp)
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
                // The cleanup and pop are queued on the main thread, so they run after this
                // handler has returned its result.
                Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(async () =>
                {
                    _viewModel.Dispose();
                    BindingContext = null;
                    await Navigation.PopAsync();
                });
                return base.OnBackButtonPressed();
            }
            else
            {
                // The message task is not awaited because this override must return synchronously.
                _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                // Returning true consumes the back press, so the page stays open while offline.
                return true;
            }
        }

        private async void TapGestureStkTansferList_Tapped(object sender, EventArgs e)
        {

        }

        private async void New_Payment_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    await Navigation.PushAsync(new PaymentEntryPage());
                }
                catch (Exception exp)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }
    }
}
