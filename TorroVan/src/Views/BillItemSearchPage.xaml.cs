/*
 * Code-behind for a page that builds, edits, saves and prints a sales bill. All bill state lives
 * in one BillItemSearchViewModel, which is both the _viewModel field and the page's
 * BindingContext. The constructor used decides what OnAppearing does: a non-zero SalesId loads an
 * existing bill or converts an order, and otherwise a new bill is started. The item list, category
 * filter, item detail and bill preview are popups shown by setting IsVisible on the main thread.
 * Most handlers first check for internet access and turn any failure into a message through the
 * shared message service instead of throwing.
 */
using TorroVan.ViewModels;
using CyveZo;
using TelmeVel.DataModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Linq;
using System.Threading.Tasks;



namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillItemSearchPage : ContentPage
    {
        /// <summary>
        /// Zero, the default for the two ledger-based constructors, makes OnAppearing start a new
        /// bill. Any other value names the bill or order to load.
        /// </summary>
        int SalesId;
        /// <summary>
        /// Same instance as BindingContext. The back and save paths dispose it and clear
        /// BindingContext before popping the page.
        /// </summary>
        BillItemSearchViewModel _viewModel;
        /// <summary>
        /// Ledger given to the view model. In counter mode it is passed to NewInvoice again after
        /// each save to start the next bill.
        /// </summary>
        LedgerInfoSalesVoucher _LedgerInfo;
        /// <summary>
        /// Resolved once per page. The ShowAsync overload with a bool second argument is used as a
        /// yes/no prompt and returns the answer.
        /// </summary>
        private readonly IMessageService _messageService = DependencyService.Get<IMessageService>();
        /// <summary>
        /// Only read when SalesId is non-zero: true picks ConvertOrder, false picks LoadBill.
        /// </summary>
        bool OrderConvertFlag;
        public BillItemSearchPage()
        {
            // A fresh, empty ledger is created and handed straight to the view model.
            LedgerInfoSalesVoucher _LedgerInfo = new LedgerInfoSalesVoucher();
            InitializeComponent();
            // Templates are assigned after InitializeComponent because that call creates the list
            // views named here.
            ItemCategoryListView.ItemTemplate = CreateFilterItemTemplate();
            BillingHistoryListView.ItemTemplate = CreateBillingHistoryTemplate();
            BindingContext = _viewModel = new BillItemSearchViewModel(_LedgerInfo);
        }

        /// <summary>
        /// Counter-mode entry point. The ledger is stored so that a counter session can start
        /// another invoice for the same ledger after each save.
        /// </summary>
        public BillItemSearchPage(LedgerInfoSalesVoucher __LedgerInfo,bool _CounterMode=false)
        {
            InitializeComponent();
            ItemCategoryListView.ItemTemplate = CreateFilterItemTemplate();
            BillingHistoryListView.ItemTemplate = CreateBillingHistoryTemplate();
            try
            {
                 _LedgerInfo = __LedgerInfo;
                BindingContext = _viewModel = new BillItemSearchViewModel(_LedgerInfo);
                _viewModel.CounterMode = _CounterMode;
                // ZeroStockItems always mirrors the flag: counter mode true gives true, and the
                // default false gives false.
                if (_CounterMode)
                {
                    _viewModel.ZeroStockItems = true;
                } else
                {
                    _viewModel.ZeroStockItems = false;
                }
                
            }
            catch (Exception) { throw; }
        }

        /// <summary>
        /// No ledger is passed here. The parameterless view model gets its bill identity later,
        /// when OnAppearing uses SalesId.
        /// </summary>
        public BillItemSearchPage(int _SalesId,bool _OrderConvertFlag=false)
        {
            SalesId = _SalesId;
            OrderConvertFlag = _OrderConvertFlag;
            InitializeComponent();
            ItemCategoryListView.ItemTemplate = CreateFilterItemTemplate();
            BillingHistoryListView.ItemTemplate = CreateBillingHistoryTemplate();
            BindingContext = _viewModel = new BillItemSearchViewModel();
        }


        
        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            
        }

        /// <summary>
        /// The view model's own OnAppearing runs first, then one bill source is chosen. For
        /// example, SalesId 5 with the flag false calls LoadBill(5), with the flag true calls
        /// ConvertOrder(5), and SalesId 0 calls NewBill. ConfigureAwait(false) lets the
        /// continuations run off the UI thread.
        /// </summary>
        protected override async void OnAppearing()
        {
            
                base.OnAppearing();
                if (Connectivity.NetworkAccess == NetworkAccess.Internet)
                {
                    try
                    {
                        await _viewModel.OnAppearing().ConfigureAwait(false);


                        if (SalesId != 0)
                        {
                            if (!OrderConvertFlag) { await _viewModel.LoadBill(SalesId).ConfigureAwait(false); } else { await _viewModel.ConvertOrder(SalesId).ConfigureAwait(false); }

                        }
                        else
                        {
                            await _viewModel.NewBill().ConfigureAwait(false);
                        }
                    }

                    catch (Exception ex)
                    {
                        // The exception details are not shown. Every failure in the load chain
                        // shows the same connectivity text, and the async void method ends
                        // quietly.
                        await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                        return;

                    }


                }
                else
                {
                    await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                    return;
                }

        }


        /// <summary>
        /// When online, disposal, unbinding and PopAsync are queued on the main thread, and the
        /// base result is returned straight away. When offline, returning true consumes the back
        /// press, so the page stays open.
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
                // The message task is not awaited, so the method returns true without waiting for
                // the dialog.
                _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                return true;
            }

        }



        private void FilterItem_Clicked(object sender, EventArgs e)
        {
            // The filter is switched on before the category popup opens. CategoryFilter_Ok_Clicked
            // switches it back off if nothing ends up selected.
            _viewModel.EnableCategoryFilter = true;
            MainThread.BeginInvokeOnMainThread(() => PopUpItemCategoryFilter.IsVisible = true);
        }



        private void searchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every text change. The event's text value is not passed, so FilterItems
            // works from the view model's own state.
            _viewModel.FilterItems();
        }
        /// <summary>
        /// Opens the detail popup for the tapped list item. An item not yet in the bill is loaded
        /// fresh with LoadItem. An item already in the bill puts the view model in edit mode and is
        /// loaded with LoadItemForEdit. In both cases the ItemId is converted with Convert.ToInt32.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // Taps that arrive with no selection do nothing.
                    if (ItemListView.SelectedItem != null)
                    {
                        _viewModel.SelectedItem = ((MobOnlineGetItemListWithPriceType)ItemListView.SelectedItem);
                        if (!_viewModel.SelectedItem.InCurrentBill)
                        { await _viewModel.LoadItem(Convert.ToInt32(_viewModel.SelectedItem.ItemId)).ConfigureAwait(false); }
                        else
                        {

                            _viewModel.ItemEditMode = true;
                            await _viewModel.LoadItemForEdit(Convert.ToInt32(_viewModel.SelectedItem.ItemId));
                        }
                        // Marshalled to the main thread because the earlier ConfigureAwait(false)
                        // may have left execution on a pool thread.
                        MainThread.BeginInvokeOnMainThread(() => popupItemDetailView.IsVisible = true);
                    }
                }
                catch (Exception ex)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                    return;

                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                return;
            }
        }

        private async void Add_Item_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // The popup is closed only after the append finishes. If it throws, the popup
                    // stays open and a connectivity message is shown.
                    await _viewModel.AppendItemToBill().ConfigureAwait(false);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        popupItemDetailView.IsVisible = false;
                        // The list is re-filtered only when the search bar has ever received text.
                        // A null Text skips it.
                        if (searchBar.Text != null) { _viewModel.FilterItems(); }

                    }
                    );
                }
                catch (Exception ex)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                    return;

                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                return;
            }
        }

        private void Button_Clicked(object sender, EventArgs e)
        {

        }

        private void Preview_Button_Clicked(object sender, EventArgs e)
        {

            // Opens the bill preview. SalesBillItem_Tapped closes it again when a bill line is
            // chosen for editing.
            MainThread.BeginInvokeOnMainThread(() => PopUpBillPreview.IsVisible = true);
        }
        private void Preview_Ok_Clicked(object sender, EventArgs e)
        {
            MainThread.BeginInvokeOnMainThread(() => PopUpBillPreview.IsVisible = false);
        }

        private void Button_Clicked_1(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Full save flow: ask the payment terms, save, offer an e-invoice when the conditions
        /// hold, then either leave the page or, in counter mode, optionally print and reset for the
        /// next bill. Nothing is saved when the bill has no items.
        /// </summary>
        private async void Save_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                if (_viewModel.SalesBillData.SalesItems.Count > 0)
                {


                    try
                    {

                        // A yes answer sets IsCash true. Any other answer sets it false, so every
                        // save has an explicit payment mode.
                        if (await _messageService.ShowAsync("Payment Terms :- Cash on delivery?", true, "Horizon Erp"))
                        {
                            _viewModel.SalesBillData.IsCash = true;
                        }
                        else
                        {
                            _viewModel.SalesBillData.IsCash = false;
                        }


                        // Save reports failure by returning false, which skips every later step
                        // silently, or by throwing, which the catch below handles.
                        if (await _viewModel.SalesBillData.Save().ConfigureAwait(false))
                        {
                            await _messageService.ShowAsync("Bill Saved", "Horizon ERP");
                            if (_viewModel.SalesBillData.SalesId != 0)
                            {
                                // An e-invoice is offered only when four conditions all hold: the
                                // saved bill has an id, the ledger is GST registered, the company
                                // config flag is on, and the save mode is neither DELETE nor
                                // CANCEL.
                                if (_viewModel.SalesBillData.LedgerInfo.IsGSTRegistered && HorizonMainClass.CompanyConfig.AUTOGENERATEEINVOICEFOREACHBILL && _viewModel.SalesBillData.SaveMode != "DELETE" && _viewModel.SalesBillData.SaveMode != "CANCEL")
                                {
                                    string output;
                                    if (await _messageService.ShowAsync("Do you want to generate E-Invoice ?", true, "Horizon Erp"))
                                    {
                                        output = await _viewModel.SalesBillData.EInvoiceGeneration(_viewModel.SalesBillData.SalesId);
                                        // The method signals success with the literal string
                                        // "true". Any other returned text is shown to the user as
                                        // the reason.
                                        if (output == "true")
                                        { await _messageService.ShowAsync("E-Invoice Generated", "Horizon ERP"); }
                                        else
                                        {
                                            await _messageService.ShowAsync(output, "Horizon ERP");
                                        }
                                    }

                                }
                            }



                            // Outside counter mode the page closes once saving is done, the same
                            // way as the back button.
                            if (!_viewModel.CounterMode)
                            {
                                MainThread.BeginInvokeOnMainThread(async () =>
                                {
                                    _viewModel.Dispose();
                                    BindingContext = null;
                                    await Navigation.PopAsync();
                                });
                            }
                            else
                            {
                                if (await _messageService.ShowAsync("Print ?", true, "Horizon Erp"))
                                {
                                    await _viewModel.PrintInvoice().ConfigureAwait(false);
                                }


                                
                                // Starts the next bill for the same ledger. The item list is then
                                // reloaded through the command so that the shown items are
                                // refreshed.
                                await _viewModel.NewInvoice(_LedgerInfo).ConfigureAwait(false);

                                if (_viewModel.LoadItemListCommand.CanExecute(null))
                                {
                                    _viewModel.LoadItemListCommand.Execute(null);
                                }
                            }

                        }
                    }
                    catch (Exception ex)
                    {
                        // Messages marked with "##" are shown to the user. Replace removes every
                        // "##", not only the leading one, so "##Stock short" becomes "Stock
                        // short". Any other message gets the generic retry text.
                        if ((ex.Message.ToString().Substring(0, 2)) == "##")
                        {
                            string msg = ex.Message.ToString().Trim();
                            msg = msg.Replace("##", "");
                            await _messageService.ShowAsync(msg, "Horizon ERP");
                        }
                        else
                        {
                            await _messageService.ShowAsync("Error Occured, Try Again", "Horizon ERP");
                        }
                        return;
                    }

                }
                else
                {
                    await _messageService.ShowAsync("No Items to save", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                return;
            }
        }

        /// <summary>
        /// Editing a bill line swaps the popups: the preview is hidden and the detail view is
        /// shown, in edit mode, with the chosen line.
        /// </summary>
        private void SalesBillItem_Tapped(object sender, EventArgs e)
        {
            if (SalesBillItemList.SelectedItem != null)
            {
                _viewModel.ItemEditMode = true;
                _viewModel.SalesBillItem = ((SalesItemsViewModel)SalesBillItemList.SelectedItem);
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    PopUpBillPreview.IsVisible = false;
                    popupItemDetailView.IsVisible = true;
                }
                );

            }
        }

        private void CategoryFilter_Ok_Clicked(object sender, EventArgs e)
        {
            // Closing the category popup with no category ticked turns filtering off, so the
            // reload below lists every category.
            if (_viewModel.ItemCategoryList.Count(p => p.IsSelected == true) == 0)
            {
                _viewModel.EnableCategoryFilter = false;
            }

            MainThread.BeginInvokeOnMainThread(() => PopUpItemCategoryFilter.IsVisible = false);

            // The reload is skipped when the command reports that it cannot run.
            if (_viewModel.LoadItemListCommand.CanExecute(null))
            {
                _viewModel.LoadItemListCommand.Execute(null);
            }

        }

        /// <summary>
        /// Only a bill that has a non-zero SalesId can be copied, and only after the user confirms.
        /// </summary>
        private async void DuplicateVoucher_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {

                if (_viewModel.SalesBillData.SalesId != 0)
                {
                    if (await _messageService.ShowAsync("Create copy of Invoice", true, "Horizon Erp"))
                    {
                        try
                        {
                            // Any failure from CreateCopy, whatever its message, gets the generic
                            // error text.
                            await _viewModel.SalesBillData.CreateCopy().ConfigureAwait(false);
                        }
                        catch (Exception)
                        {
                            await _messageService.ShowAsync("Error Occured, Try Again", "Horizon ERP");
                        }
                    }
                }
                else
                {
                    await _messageService.ShowAsync("No loaded bill to duplicate", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                return;
            }
        }

        /// <summary>
        /// Printing always goes through the server copy. An unsaved bill must be saved first, and
        /// declining that prompt prints nothing. A saved bill can be re-saved with changes or
        /// printed as it is.
        /// </summary>
        private async void Preview_Print_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                if (_viewModel.SalesBillData.SalesId == 0)
                {
                    if (await _messageService.ShowAsync("Bill Not Saved, Do you want to save?", true, "Horizon Erp"))
                    {
                        if (await _messageService.ShowAsync("Payment Terms :- Cash on delivery?", true, "Horizon Erp"))
                        {
                            _viewModel.SalesBillData.IsCash = true;
                        }
                        else
                        {
                            _viewModel.SalesBillData.IsCash = false;
                        }

                        try
                        {
                            if (await _viewModel.SalesBillData.Save().ConfigureAwait(false))
                            {
                                await _messageService.ShowAsync("Bill Saved", "Horizon ERP");
                                // After the first successful save the mode is set to UPDATE, so
                                // any later save from this page updates the bill instead of
                                // creating another one.
                                _viewModel.SalesBillData.SaveMode = "UPDATE";
                                await _viewModel.PrintInvoice().ConfigureAwait(false);
                            }
                        }
                        catch (Exception ex)
                        {
                            // Same "##" handling as in Save_Clicked: marked messages are shown
                            // without the markers, others get the generic text.
                            if ((ex.Message.ToString().Substring(0, 2)) == "##")
                            {
                                string msg = ex.Message.ToString().Trim();
                                msg = msg.Replace("##", "");
                                await _messageService.ShowAsync(msg, "Horizon ERP");
                            }
                            else
                            {
                                await _messageService.ShowAsync("Error Occured, Try Again", "Horizon ERP");
                            }
                        }
                    }


                }
                else
                {
                    if (await _messageService.ShowAsync("Do you want to save any modifications?", true, "Horizon Erp"))
                    {
                        try
                        {
                            if (await _viewModel.SalesBillData.Save().ConfigureAwait(false))
                            {
                                await _messageService.ShowAsync("Bill Modifications Saved", "Horizon ERP");
                                // Printing happens only when the re-save returns true. A false
                                // result ends the handler without a message.
                                await _viewModel.PrintInvoice().ConfigureAwait(false);
                            }
                        }
                        catch (Exception ex)
                        {
                            if ((ex.Message.ToString().Substring(0, 2)) == "##")
                            {
                                string msg = ex.Message.ToString().Trim();
                                msg = msg.Replace("##", "");
                                await _messageService.ShowAsync(msg, "Horizon ERP");
                            }
                            else
                            {
                                await _messageService.ShowAsync("Error Occured, Try Again", "Horizon ERP");
                            }
                        }
                    }
                    else
                    {
                        try
                        {
                            await _viewModel.PrintInvoice().ConfigureAwait(false);
                        }
                        catch (Exception)
                        {
                            await _messageService.ShowAsync("Error Occured, Try Again", "Horizon ERP");
                        }
                    }
                }

            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                return;
            }
        }

        /// <summary>
        /// Set by Unit_SelectedIndexChanged. The first stepper change that follows is ignored and
        /// clears the flag, so that change does not reach QuickLoadItem.
        /// </summary>
        bool UnitChangeMode = false;
        private async void QuantityIncrementDecrement_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                // Stepper changes count only for a selected item that has a non-empty InputUnit,
                // the same test the unit picker uses.
                if (_viewModel.SelectedItem != null && (_viewModel.SelectedItem.InputUnit != "" && _viewModel.SelectedItem.InputUnit != null))
                {
                    if (!UnitChangeMode)
                    {
                        if (_viewModel.StepperReceiveInput)
                        {
                            // The value is read before queuing, so the main-thread call uses the
                            // stepper value from the moment of this event.
                            double Val = ((Stepper)sender).Value;
                            // StepperReceiveInput is cleared around the queuing step and set again
                            // right after. QuickLoadItem itself runs later on the main thread.
                            _viewModel.StepperReceiveInput = false;

                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                await _viewModel.QuickLoadItem(_viewModel.SelectedItem, Val).ConfigureAwait(true);
                            });
                            _viewModel.StepperReceiveInput = true;
                        }
                    }

                    else
                    {
                        UnitChangeMode = false;
                    }
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        private async void Unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {


                if (_viewModel.SelectedItem != null && (_viewModel.SelectedItem.InputUnit != null && _viewModel.SelectedItem.InputUnit != ""))
                {
                    UnitChangeMode = true;
                    // UpdateUnit is not awaited. Setting UnitChangeMode first means the stepper
                    // event that comes next is skipped once.
                    _viewModel.UpdateUnit(_viewModel.SelectedItem);
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        private void Filter_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Filtering follows the checkboxes on every change: two ticked categories turn it on,
            // and none turns it off. The list is then reloaded.
            if (_viewModel.ItemCategoryList.Count(p => p.IsSelected == true) > 0)
            {
                _viewModel.EnableCategoryFilter = true;

            }
            else
            {
                _viewModel.EnableCategoryFilter = false;
            }

            if (_viewModel.LoadItemListCommand.CanExecute(null))
            {
                _viewModel.LoadItemListCommand.Execute(null);
            }

        }

        private void MainFilter_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Any change to the main filter checkbox just reloads the list, with no flag of its
            // own set here.
            if (_viewModel.LoadItemListCommand.CanExecute(null))
            {
                _viewModel.LoadItemListCommand.Execute(null);
            }
        }
    }
}
