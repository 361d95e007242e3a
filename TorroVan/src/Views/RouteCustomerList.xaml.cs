/*
 * Drives a page that lists a route's customers and lets the user search them, open a customer's
 * transactions, and add a new customer through a popup. The constructor creates one
 * RouteCustomerListViewModel and sets it as the BindingContext, so the XAML bindings and every
 * handler share the same state. Loading happens in OnAppearing, and filtering, selection and the
 * popup then act on that loaded view model. Most handlers check Connectivity.NetworkAccess before
 * calling the view model, and turn its exceptions into alerts shown through IMessageService. Back
 * navigation disposes the view model and clears the binding context before popping the page.
 */
using System;
using System.ComponentModel.Design;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan.ViewModels;
using TelmeVel;
using System.Threading.Tasks;
using Xamarin.Essentials;
using TelmeVel.ViewModels;
using CyveZo;
using System.Net.Http;

namespace TorroVan.Views
{
    // Learn more about making custom code visible in the Xamarin.Forms previewer
    // by visiting https://aka.ms/xamarinforms-previewer
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RouteCustomerList : ContentPage
    {
        /// <summary>
        /// Resolved through DependencyService when the page is constructed; every alert on this
        /// page goes through it.
        /// </summary>
        private IMessageService _messageService = DependencyService.Get<IMessageService>();
        /// <summary>
        /// The single view model used by all handlers; it stays the BindingContext until back
        /// navigation clears it.
        /// </summary>
        RouteCustomerListViewModel _viewModel;
        public RouteCustomerList()
        {
            InitializeComponent();
            // DataTemplate calls LoadCustomerItemTemplate to build the content of each list cell.
            CustomerListView.ItemTemplate = new DataTemplate(LoadCustomerItemTemplate);
            BindingContext = _viewModel = new RouteCustomerListViewModel();
        }

        /// <summary>
        /// RouteId is set right after the view model is created, so it is already in place when the
        /// page appears and the view model's OnAppearing runs.
        /// </summary>
        public RouteCustomerList(int _RouteId)
        {
            InitializeComponent();
            CustomerListView.ItemTemplate = new DataTemplate(LoadCustomerItemTemplate);
            BindingContext = _viewModel = new RouteCustomerListViewModel();
            _viewModel.RouteId = _RouteId;
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // The view model loads only when internet access is reported; otherwise an alert is
            // shown and the list is left as it is.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    await _viewModel.OnAppearing().ConfigureAwait(false);
                }
                catch (Exception)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        /// <summary>
        /// With internet, disposal and the pop are queued on the main thread and the base result is
        /// returned. Without internet, returning true consumes the back press, so the page stays
        /// open.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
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
                return true;
            }
        }

        private void searchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A null search text becomes empty and whitespace is trimmed, so "  ab " filters on
            // "ab".
            _viewModel.FilterItems((searchBar.Text ?? "").Trim());
        }

        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            // A tap with no selected item does nothing.
            if (CustomerListView.SelectedItem != null)
            {
                ActivityIndicator ai = new ActivityIndicator { IsRunning = true, Color = Color.Blue};
                // The cast expects the list items to be MobOnlineGetRouteCustomerListType, and
                // that customer's Id opens the transaction page.
                _viewModel.SelectedCustomer = (MobOnlineGetRouteCustomerListType)CustomerListView.SelectedItem;
                await Navigation.PushAsync(new CustomerTransactionPage(_viewModel.SelectedCustomer.Id));
                ai.IsRunning = false;
            }
        }

        private async void ToolbarItem_Clicked(object sender, EventArgs e)
        {
            ActivityIndicator ai = new ActivityIndicator { IsRunning = true, Color = Color.Blue };
            // The popup is shown only after NewCustomerLoad completes. Because the await does not
            // resume on the UI context, visibility is set through MainThread.
            await _viewModel.NewCustomerLoad().ConfigureAwait(false);

            MainThread.BeginInvokeOnMainThread(()=>
            { 
                popupNewCustomerView.IsVisible = true;
            });
            ai.IsRunning = false;
        }

        private async void Add_Customer_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // An empty LedgerName skips saving and just closes the popup. A non-empty one
                    // is saved, and the popup closes only when Save returns true; on false it
                    // stays open for correction.
                    if (_viewModel.NewCustomer.LedgerName != "")
                    {
                        if (_viewModel.NewCustomer.LedgerName != "")
                        {
                            ActivityIndicator ai = new ActivityIndicator { IsRunning = true, Color = Color.Blue };
                            bool IsSaved =  await  _viewModel.NewCustomer.Save().ConfigureAwait(false);
                            if (IsSaved)
                            {
                                MainThread.BeginInvokeOnMainThread(() =>
                                {
                                    popupNewCustomerView.IsVisible = false;
                                });
                            }
                            ai.IsRunning = false;
                        }
                        else {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                popupNewCustomerView.IsVisible = false;
                            });
                        }
                    }
                    else
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            popupNewCustomerView.IsVisible = false;
                        });
                    }
                }
                catch (Exception ex)
                {
                    // A message that starts with "##" is shown to the user with every "##"
                    // removed, so "##Name exists" becomes "Name exists". Any other message gets a
                    // generic error text.
                    if (ex.Message.ToString().Substring(0, 2) == "##")
                    {
                        var mes = ex.Message.ToString().Trim();
                        mes = mes.Replace("##", "");
                        await _messageService.ShowAsync(mes, "Horizon ERP");
                    }
                    else
                    {
                        await _messageService.ShowAsync("Error Occured, Try Again", "Horizon ERP");
                    }
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        private async void Verify_Pincode(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // Only a PIN code that is exactly six characters after trimming is sent for
                    // validation. A successful validation shows nothing, and only a failed one
                    // raises an alert.
                    if (_viewModel.NewCustomer.PinCode.Trim().Length == 6)
                    {
                        if (await _viewModel.ValidatePINCode().ConfigureAwait(false))
                        { }
                        else
                        {
                            await _messageService.ShowAsync("PIN Code Information Not Validated", "Horizon ERP");
                        }
                    }
                    else
                    {
                        await _messageService.ShowAsync("Incorrect PIN Code", "Horizon ERP");
                    }
                }
                catch (Exception)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        private async void Verify_GSTIN(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // The length is checked without trimming, so surrounding spaces count toward
                    // the required 15. As with the PIN code, only a failed validation produces an
                    // alert.
                    if (_viewModel.NewCustomer.GSTIN.Length == 15)
                    {
                        if (await _viewModel.ValidateGSTIN().ConfigureAwait(false))
                        { }
                        else
                        {
                            await _messageService.ShowAsync("GSTIN Information Not Validated", "Horizon ERP");
                        }
                    }
                    else
                    {
                        await _messageService.ShowAsync("Incorrect GST Number", "Horizon ERP");
                    }
                }
                catch (Exception)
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
