/*
 * Lets the user enter a payment receipt. The page binds to a PaymentEntryViewModel, which both
 * constructors create before any handler uses it, and asks it to load each time the page appears
 * with internet access. Save checks the received amount, saves, offers printing and then leaves
 * the page. Leaving by back or after a save disposes the view model and clears the binding before
 * popping.
 */
using TorroVan.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PaymentEntryPage : ContentPage
    {
        /// <summary>
        /// Resolved once per page from the Xamarin.Forms DependencyService, and every user prompt
        /// goes through it.
        /// </summary>
        private readonly IMessageService _messageService = DependencyService.Get<IMessageService>();
        private int PaymentId;
        private PaymentEntryViewModel _viewModel;

        public PaymentEntryPage()
        {
            var LedMst = new CyveZo.LedgerInfoSalesVoucher();
            InitializeComponent();
            this.BindingContext = _viewModel = new PaymentEntryViewModel();
        }

        /// <summary>
        /// Keeps the given id in PaymentId and builds the view model the same way as the
        /// parameterless constructor.
        /// </summary>
        public PaymentEntryPage(int _PaymentId)
        {
            PaymentId = _PaymentId;
            InitializeComponent();

            try
            {
                this.BindingContext = _viewModel = new PaymentEntryViewModel();
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Without internet the view model is not asked to load, and the user sees a message
            // instead.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {

                    await _viewModel.OnAppearing().ConfigureAwait(false);
                }
                catch (Exception ex)
                {
                    // Any failure while loading is shown as a connectivity problem, whatever its
                    // cause.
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
                // Cleanup and pop are queued on the main thread, and the method returns the base
                // result at once.
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    _viewModel.Dispose();
                    BindingContext = null;
                    await Navigation.PopAsync();
                });

                return base.OnBackButtonPressed();
            }

            // The prompt is not awaited, and returning true consumes the back press, so the page
            // stays open offline.
            _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            return true;
        }

        private void Cancel_Receipt_Clicked(object sender, EventArgs e)
        {
            Navigation.PopAsync();
        }

        private async void Save_Receipt_Clicked(object sender, EventArgs e)
        {
            // An amount of zero or less stops the save; for example, RecAmt 0 shows the
            // enter-amount prompt.
            if (_viewModel.PaymentDat.RecAmt > 0)
            {
                // Each payment saved here is marked on account before SavePayment runs.
                _viewModel.PaymentDat.IsOnAcc = true;
                try
                {
                    if (await _viewModel.SavePayment().ConfigureAwait(false))
                    {
                        if (await _messageService.ShowAsync("Do you want to print ?", true, "Horizon Erp"))
                        {
                            await _viewModel.PrintPayment().ConfigureAwait(false);
                        }
                        // After ConfigureAwait(false) the code may no longer run on the UI thread,
                        // so disposal, unbinding and navigation are sent back to the main thread.
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            _viewModel.Dispose();
                            BindingContext = null;
                            await Navigation.PopAsync();
                        });

                    }
                    else
                    {
                        await _messageService.ShowAsync("Payment Not Saved", "Horizon ERP");
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from saving, the print prompt or printing all end here as a
                    // connectivity message.
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("Please Enter Received Amount", "Horizon ERP");
            }
        }
    }
}
