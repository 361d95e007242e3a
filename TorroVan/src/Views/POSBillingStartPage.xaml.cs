/*
 * Drives a tabbed point-of-sale start page. The page finds or creates a customer, and from that
 * customer starts orders, bills, receipts and ledger statements. One view model is held in a field
 * and also set as the binding context, so the XAML bindings and every handler share the same
 * customer state (CustomerId, NewCustomer, the card code, the selected rows). Most handlers check
 * for internet access first and show a message instead of acting when it is missing. Three popups
 * (ledger statement, new customer, customer search) are shown and hidden by setting IsVisible on
 * the main thread. Work that moves to another page passes GetLedgerInfo or a selected row's id
 * into that page's constructor.
 */
using TorroVan.ViewModels;
using TelmeVel.ViewModels;
using CyveZo;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class POSBillingStartPage : TabbedPage
    {
        /// <summary>
        /// Created once in the constructor. OnBackButtonPressed disposes it when the page is left,
        /// so handlers assume it is set while the page is live.
        /// </summary>
        POSBillingStartPageViewModel _viewModel;
        /// <summary>
        /// Resolved through DependencyService when the page is constructed. All user messages and
        /// the create-customer confirmation go through it.
        /// </summary>
        private IMessageService _messageService = DependencyService.Get<IMessageService>();
        public POSBillingStartPage()
        {
            InitializeComponent();
            CustomerListView.ItemTemplate = LoadDataTemplate();
            // The view model is assigned to the field and to BindingContext in one statement, so
            // code-behind and bindings act on the same instance.
            BindingContext = _viewModel = new POSBillingStartPageViewModel();
        }
        protected override async void OnDisappearing()
        {
            // Hides all three popups when the view model reports one is open, so none stays
            // visible when the page is covered or left.
            if (_viewModel.isPopupActive)
            {
                await popUpLedgerStatement.HideAsync();
                await popupNewCustomerView.HideAsync();
                await popupSearchCustomerView.HideAsync();
            }
        }

        protected override async void OnAppearing()
        {
            // BindingContext is null after OnBackButtonPressed has cleared it, and then the popup
            // check is skipped.
            if (BindingContext != null)
            {
                if (_viewModel.isPopupActive)
                {
                    await popUpLedgerStatement.HideAsync();
                    await popupNewCustomerView.HideAsync();
                    await popupSearchCustomerView.HideAsync();
                }
            }
        }
        protected override bool OnBackButtonPressed()
        {
            // Returning true consumes the back press and keeps the page open. Without internet the
            // user stays here and only sees a message.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // Disposes the view model and drops the binding context before the base handler
                // pops the page, so bindings stop reading from a disposed object.
                _viewModel.Dispose();
                BindingContext = null;
                return base.OnBackButtonPressed();
            }
            else
            {
                // Fire-and-forget, because this override is synchronous and must return its bool
                // at once.
                _ = _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                return true;
            }
        }
        private async void New_Receipt_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // GetLedgerInfo carries the current customer into the receipt page. Any
                    // exception from building or pushing that page is reported as a connectivity
                    // problem.
                    await Navigation.PushAsync(new CollectionEntryPage(_viewModel.GetLedgerInfo()));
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
        private async void LedgerStatement_CLicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // Only opens the ledger statement popup. Printing happens in
                        // LedgerStatement_Print_Clicked.
                        popUpLedgerStatement.IsVisible = true;
                    });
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
        private async void LedgerStatement_Print_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        // The popup is closed before printing starts, so it is already gone
                        // whether the print succeeds or throws.
                        popUpLedgerStatement.IsVisible = false;
                    });
                    await _viewModel.PrintLedgerStatement();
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
        private async void New_Order_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // A new order for the current customer. TapGestureOrderList_Tapped opens an
                    // existing order through the int-id constructor instead.
                    await Navigation.PushAsync(new OrderItemSearchPage(_viewModel.GetLedgerInfo()));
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
        private async void New_Bill_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // The false flag separates a normal bill from a counter sale, which passes
                    // true.
                    await Navigation.PushAsync(new BillItemSearchPage(_viewModel.GetLedgerInfo(), false));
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
        private async void TapGestureOrderList_Tapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // Nothing happens when no row is selected.
                if (OrderReportListView.SelectedItem != null)
                {
                    ActivityIndicator activityIndicator = new ActivityIndicator { IsRunning = true, Color = Color.Blue };
                    _viewModel.SelectedOrder = (MobOnlineGetCustomerWiseOrderSummaryType)OrderReportListView.SelectedItem;
                    // SalesOrderId is converted to int so the id-based page constructor is used,
                    // opening that order rather than a new one.
                    await Navigation.PushAsync(new OrderItemSearchPage(Convert.ToInt32(_viewModel.SelectedOrder.SalesOrderId)));
                    activityIndicator.IsRunning = false;
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }
        private async void TapGestureReceiptList_Tapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // Unlike the order and bill lists, a tapped receipt is only stored in
                // SelectedReceipt and no page is opened.
                if (ReceiptReportListView.SelectedItem != null)
                {
                    ActivityIndicator activityIndicator = new ActivityIndicator { IsRunning = true, Color = Color.Blue };
                    _viewModel.SelectedReceipt = (MobOnlineGetCustomerWiseReceiptsSummaryType)ReceiptReportListView.SelectedItem;
                    activityIndicator.IsRunning = false;
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }
        private async void TapGestureBillList_Tapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                if (SalesReportListView.SelectedItem != null)
                {
                    ActivityIndicator activityIndicator = new ActivityIndicator { IsRunning = true, Color = Color.Blue };
                    _viewModel.SelectedBill = (MobOnlineGetCustomerWiseBillSummaryType)SalesReportListView.SelectedItem;
                    // Opens the tapped bill by its SalesId converted to int, with the same false
                    // flag as other normal bills.
                    await Navigation.PushAsync(new BillItemSearchPage(Convert.ToInt32(_viewModel.SelectedBill.SalesId), false));
                    activityIndicator.IsRunning = false;
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }
        private async void Auto_Generate_Order_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {

                try
                {
                    // The code after the await resumes on the UI thread, so
                    // Navigation.PushAsync is called from that thread. The cart has to be
                    // loaded before the push, because the next page is built from GetLedgerInfo
                    // right after.
                    await _viewModel.LoadOrderCartAutoGenerate();
                    await Navigation.PushAsync(new OrderItemSearchPage(_viewModel.GetLedgerInfo()));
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
        private async void Auto_Generate_Bill_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    await _viewModel.LoadBillCartAutoGenerate();
                    await Navigation.PushAsync(new BillItemSearchPage(_viewModel.GetLedgerInfo(), false));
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
        private async void Search_Customer_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // Two search modes. In phone/card mode the typed code is looked up directly.
                    // Otherwise the customer list popup is opened for name search.
                    if (_viewModel.SearchWithCustomerPhoneNumber)
                    {
                        // An empty code in phone/card mode does nothing.
                        if (_viewModel.CustomerPrivilageCardCode.Length > 0)
                        {
                            // After ConfigureAwait(false) the rest of the method may run off the
                            // UI thread, which is why popup changes below go through
                            // BeginInvokeOnMainThread.
                            if (!await _viewModel.SearchPrivilageCusatomer().ConfigureAwait(false))
                            {
                                // The two-argument ShowAsync with true returns the user's yes/no
                                // answer. No customer is created unless they agree.
                                if (await _messageService.ShowAsync("Customer Not Found , Create new ?", true, "Horizon Erp"))
                                {
                                    await _viewModel.NewCustomerLoad().ConfigureAwait(false);
                                    // The typed code fills both Mobile and PrivilageCardCode of
                                    // the freshly loaded NewCustomer, so the form opens prefilled.
                                    _viewModel.NewCustomer.Mobile = _viewModel.CustomerPrivilageCardCode;
                                    _viewModel.NewCustomer.PrivilageCardCode = _viewModel.CustomerPrivilageCardCode;
                                    MainThread.BeginInvokeOnMainThread(() =>
                                    {
                                        popupNewCustomerView.IsVisible = true;
                                    });
                                }

                            }
                            else
                            {
                                // On a match the code box is cleared. Loading the found customer
                                // is left to SearchPrivilageCusatomer.
                                _viewModel.CustomerPrivilageCardCode = "";
                            }
                        }
                    }
                    else
                    {
                        // The list popup is shown only when the command can run, and after Execute
                        // has been called on it.
                        if (_viewModel.LoadCustomerCommand.CanExecute(null))
                        {
                            _viewModel.LoadCustomerCommand.Execute(null);
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                popupSearchCustomerView.IsVisible = true;
                            });
                        }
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
        private async void Add_Customer_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // A LedgerName of exactly "" is treated as cancel: the code is cleared and the
                    // popup closed without saving. A name of only spaces is not equal to "" and
                    // goes on to save.
                    if (_viewModel.NewCustomer.LedgerName != "")
                    {
                        if (_viewModel.CustomerPrivilageCardCode.Length > 0 && !_viewModel.NewCustomer.LedgerName.Trim().EndsWith("-" + _viewModel.CustomerPrivilageCardCode.Trim()))
                        {
                            // The trimmed card code is appended to the name after a hyphen, so
                            // "Ravi " with code " 98765 " is saved as "Ravi-98765". This runs
                            // before Save, so a failed save leaves the suffix on
                            // NewCustomer.LedgerName, and a second tap does not append it again.
                            _viewModel.NewCustomer.LedgerName = _viewModel.NewCustomer.LedgerName.Trim() + "-" + _viewModel.CustomerPrivilageCardCode.Trim();
                        }
                        ActivityIndicator activityIndicator = new ActivityIndicator { IsRunning = true, Color = Color.Blue };
                        // Zero in each of these ids is replaced by a fixed default before saving.
                        // Non-zero values chosen in the form are kept.
                        if (_viewModel.NewCustomer.StateId == 0)
                        {
                            _viewModel.NewCustomer.StateId = 23;
                        }

                        if (_viewModel.NewCustomer.AreaId == 0)
                        {
                            _viewModel.NewCustomer.AreaId = 1;
                        }

                        if (_viewModel.NewCustomer.CustCatID == 0)
                        {
                            _viewModel.NewCustomer.CustCatID = 1;
                        }

                        if (_viewModel.NewCustomer.CustGroupID == 0)
                        {
                            _viewModel.NewCustomer.CustGroupID = 1;
                        }

                        // When Save returns false the popup stays open with the entered data, so
                        // the user can correct it and tap again.
                        if (await _viewModel.NewCustomer.Save())
                        {
                            _viewModel.CustomerPrivilageCardCode = "";
                            // The saved record's id becomes the current customer, and
                            // LoadCustomerData then loads it into the page.
                            _viewModel.CustomerId = _viewModel.NewCustomer.ObjSaveId;
                            await _viewModel.LoadCustomerData().ConfigureAwait(false);
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                popupNewCustomerView.IsVisible = false;
                            });
                        }
                        activityIndicator.IsRunning = false;
                    }
                    else
                    {
                        _viewModel.CustomerPrivilageCardCode = "";
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            popupNewCustomerView.IsVisible = false;
                        });
                    }
                }
                catch (Exception ex)
                {
                    // Messages starting with "##" are shown to the user with the markers removed,
                    // e.g. "##Mobile exists" shows "Mobile exists". Any other exception gets a
                    // generic retry message.
                    if (ex.Message.ToString().Substring(0, 2) == "##")
                    {
                        string Val = ex.Message.ToString().Trim();
                        Val = Val.Replace("##", "");
                        await _messageService.ShowAsync(Val, "Horizon ERP");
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
                    // The PIN is trimmed before the length check, so " 560001 " passes as 6
                    // characters. Only then is ValidatePINCode called.
                    if (_viewModel.NewCustomer.PinCode.Trim().Length == 6)
                    {
                        if (!await _viewModel.ValidatePINCode().ConfigureAwait(false))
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
                    // GSTIN must be exactly 15 characters and, unlike the PIN, is not trimmed, so
                    // a trailing space makes it 16 and fails.
                    if (_viewModel.NewCustomer.GSTIN.Length == 15)
                    {
                        if (!await _viewModel.ValidateGSTIN().ConfigureAwait(false))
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
        private async void AddNew_Customer_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // NewCustomerLoad runs first so NewCustomer is ready before Mobile is
                    // prefilled from a typed code. An empty code leaves Mobile as loaded.
                    await _viewModel.NewCustomerLoad().ConfigureAwait(false);
                    if (_viewModel.CustomerPrivilageCardCode.Length > 0)
                    {
                        _viewModel.NewCustomer.Mobile = _viewModel.CustomerPrivilageCardCode;
                    }
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        popupNewCustomerView.IsVisible = true;
                    });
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
        private async void Add_Customer_Close_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // Only closes the popup. The card code and NewCustomer stay as they were.
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        popupNewCustomerView.IsVisible = false;
                    });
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
        private void searchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A null search text is filtered as "" and surrounding spaces are trimmed, so "  ravi
            // " filters on "ravi".
            _viewModel.FilterItems((searchBar.Text ?? "").Trim());
        }
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // Selecting a customer in the search popup makes it the current customer by
                    // id, loads its data and then closes the popup.
                    if (CustomerListView.SelectedItem != null)
                    {
                        ActivityIndicator activityIndicator = new ActivityIndicator { IsRunning = true, Color = Color.Blue };
                        _viewModel.SelectedCustomer = (MobOnlineGetRouteCustomerListType)CustomerListView.SelectedItem;
                        _viewModel.CustomerId = _viewModel.SelectedCustomer.Id;
                        await _viewModel.LoadCustomerData().ConfigureAwait(false);
                        activityIndicator.IsRunning = false;
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            popupSearchCustomerView.IsVisible = false;
                        });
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
        private async void Close_SearchList_Clicked(object sender, EventArgs e)
        {
            // Has no connectivity check, so the search popup can be closed offline.
            MainThread.BeginInvokeOnMainThread(() =>
            {
                popupSearchCustomerView.IsVisible = false;
            });
        }
        private void Button_Clicked(object sender, EventArgs e)
        {

        }
        private async void Counter_Sale_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    ActivityIndicator activityIndicator = new ActivityIndicator { IsRunning = true, Color = Color.Blue };
                    // Counter sales always use this fixed customer id, whatever customer was
                    // selected before. That id is loaded before the bill page is built from
                    // GetLedgerInfo.
                    _viewModel.CustomerId = 24;
                    await _viewModel.LoadCustomerData();
                    // true marks this bill page as a counter sale, unlike the other bill paths,
                    // which pass false.
                    await Navigation.PushAsync(new BillItemSearchPage(_viewModel.GetLedgerInfo(), true));
                    activityIndicator.IsRunning = false;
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
        private void RadioButton_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
        }

        private void Search_Name_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Acts only when name search becomes selected. Switching away from name search does
            // nothing here.
            if (_viewModel.SearchWithCustomerName)
            {
                if (_viewModel.LoadCustomerCommand.CanExecute(null))
                {
                    _viewModel.LoadCustomerCommand.Execute(null);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        popupSearchCustomerView.IsVisible = true;
                    });
                }
            }
        }
    }
}
