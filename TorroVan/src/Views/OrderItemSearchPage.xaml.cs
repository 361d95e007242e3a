/*
 * Code-behind for an order entry page that builds the list templates, binds one
 * OrderItemSearchViewModel and forwards user actions to it. The constructor that runs decides the
 * load path: a nonzero order id leads OnAppearing to load that order, otherwise a new order is
 * started. Items flow from the item list into a detail popup, are appended to the order, and the
 * order is then saved, copied, printed or handed to the billing page. Most network-bound handlers
 * first check for internet access and show a message instead of acting when there is none. The
 * UnitChangeMode flag links the unit picker and the quantity stepper so the two do not both reload
 * the item.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan.ViewModels;
using Xamarin.Essentials;
using CyveZo;
using TelmeVel.DataModels;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderItemSearchPage : ContentPage
    {
        /// <summary>
        /// Holds the order id only when the int constructor ran; the other constructors leave it 0,
        /// which OnAppearing reads as a new order.
        /// </summary>
        private int SalesOrderId;
        private OrderItemSearchViewModel _viewModel;
        /// <summary>
        /// Set by Unit_SelectedIndexChanged and cleared by the next stepper value change, which is
        /// then skipped instead of calling QuickLoadItem.
        /// </summary>
        private bool UnitChangeMode;
        /// <summary>
        /// Resolved once per page instance when the field is initialized; every prompt and error
        /// message on this page goes through it.
        /// </summary>
        IMessageService _messageService = DependencyService.Get<IMessageService>();

        //New Order
        public OrderItemSearchPage()
        {
            // A fresh, empty ledger record is passed to the view model, so a new order starts with
            // no ledger data.
            LedgerInfoSalesVoucher NewLedgerInfo = new LedgerInfoSalesVoucher();
            InitializeComponent();
            // The templates are set after InitializeComponent because the named list views only
            // exist once the XAML has loaded.
            ItemListView.ItemTemplate = new DataTemplate(LoadDataTemplate);
            ItemCategoryListView.ItemTemplate = CreateFilterItemTemplate();
            BillingHistoryListView.ItemTemplate = new DataTemplate(new BillingHistoryTemplate().LoadDataTemplate);
            // The same instance is both the binding context and the field, so XAML bindings and
            // these handlers share one state.
            BindingContext = this._viewModel = new OrderItemSearchViewModel(NewLedgerInfo);
        }
        //New Order from ledger
        public OrderItemSearchPage(LedgerInfoSalesVoucher _LedgerInfo)
        {
            InitializeComponent();
            ItemListView.ItemTemplate = new DataTemplate(LoadDataTemplate);
            ItemCategoryListView.ItemTemplate = CreateFilterItemTemplate();
            BillingHistoryListView.ItemTemplate = new DataTemplate(new BillingHistoryTemplate().LoadDataTemplate);
            try
            {
                // Any exception from the view model constructor is rethrown unchanged, so page
                // creation fails at the caller.
                BindingContext = this._viewModel = new OrderItemSearchViewModel(_LedgerInfo);
            }
            catch (Exception ex)
            {
                throw;
            }
            
           
        }
        //Exisiting Order
        public OrderItemSearchPage(int _SalesOrderId)
        {
            SalesOrderId = _SalesOrderId;
            InitializeComponent();
            ItemListView.ItemTemplate = new DataTemplate(LoadDataTemplate);
            ItemCategoryListView.ItemTemplate = CreateFilterItemTemplate();
            BillingHistoryListView.ItemTemplate = new DataTemplate(new BillingHistoryTemplate().LoadDataTemplate);
            // The parameterless view model starts empty; the order itself is fetched later by
            // LoadOrder in OnAppearing.
            BindingContext = this._viewModel = new OrderItemSearchViewModel();
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>
        /// Runs every time the page becomes visible, so the load or new-order step repeats whenever
        /// the user returns to it. Load failures are caught and shown as a connectivity message.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
            {
                try
                {
                    // The view model's own appearing step runs before the order data is loaded.
                    _viewModel.OnAppearing();

                    if (SalesOrderId != 0)
                    {
                        // ConfigureAwait(false) lets the rest of the method continue off the UI
                        // thread; nothing in this branch touches controls afterwards.
                        await _viewModel.LoadOrder(SalesOrderId).ConfigureAwait(false);
                    }
                    else
                    {
                        await _viewModel.NewOrder().ConfigureAwait(false);
                    }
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
        /// <summary>
        /// With internet, the cleanup is queued on the main thread: the view model is disposed,
        /// bindings are released, then the page is popped. Without internet, returning true
        /// consumes the back press so the page stays, and the message is shown without being
        /// awaited.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
            {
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
                _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                return true;
            }
        }
        /// <summary>
        /// The category filter is switched on before the popup opens; CategoryFilter_Ok_Clicked
        /// switches it off again if no category ends up selected.
        /// </summary>
        private void FilterItem_Clicked(object sender, EventArgs e)
        {
            _viewModel.EnableCategoryFilter = true;
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpItemCategoryFilter.IsVisible = true;
            });
        }
        /// <summary>
        /// Every text change re-runs FilterItems, one call per keystroke.
        /// </summary>
        private void searchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            _viewModel.FilterItems();
        }
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
            {
                try
                {
                    // SelectedItem is null when the tap did not select a row, in which case
                    // nothing happens.
                    if (ItemListView.SelectedItem != null)
                    {
                        // If the selected row is not of this type, the cast gives null and the
                        // next line throws, which the catch below reports as a connectivity
                        // message.
                        _viewModel.SelectedItem = ItemListView.SelectedItem as MobOnlineGetItemListWithPriceType;
                        // Items not yet in the order are loaded fresh; items already in it switch
                        // the view model to edit mode and load the existing line instead.
                        if (_viewModel.SelectedItem.InCurrentOrder == false)
                        {
                            await _viewModel.LoadItem(Convert.ToInt32(_viewModel.SelectedItem.ItemId)).ConfigureAwait(false);
                        }
                        else
                        {
                            _viewModel.ItemEditMode = true;
                            await _viewModel.LoadItemForEdit(Convert.ToInt32(_viewModel.SelectedItem.ItemId));
                        }
                        // The awaits above may resume off the UI thread, so the popup is shown
                        // through the main thread.
                        Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
                        {
                            popupItemDetailView.IsVisible = true;
                        });
                    }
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
        /// <summary>
        /// Appends the item shown in the detail popup to the order, closes the popup and refreshes
        /// the filtered list.
        /// </summary>
        private async void Add_Item_Clicked(object sender, EventArgs e)
        {
            if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
            {
                try
                {               
                    await _viewModel.AppendItemToOrder().ConfigureAwait(false);
                    Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
                    {
                        popupItemDetailView.IsVisible = false;
                        // Refiltering only happens when the search text is non-null; an empty
                        // string still triggers it.
                        if (searchBar.Text != null)
                        {
                            _viewModel.FilterItems();
                        }
                    });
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
        private void Button_Clicked(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// Opens the order preview popup; Preview_Ok_Clicked closes it again.
        /// </summary>
        private void Preview_Button_Clicked(object sender, EventArgs e)
        {
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpOrderPreview.IsVisible = true;
            });
        }
        private void Preview_Ok_Clicked(object sender, EventArgs e)
        {
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpOrderPreview.IsVisible = false;
            });
        }
        private void Button_Clicked_1(object sender, EventArgs e)
        {
           
        }
        /// <summary>
        /// Saving requires at least one line in the order. The payment prompt sets IsCash from the
        /// yes/no answer before Save runs.
        /// </summary>
        private async void Save_Clicked(object sender, EventArgs e)
        {
            if (_viewModel.SalesOrderData.SalesItems.Count > 0)
            {
                try
                {
                    if (await _messageService.ShowAsync("Payment Terms :- Cash on delivery?", true, "Horizon Erp"))
                    {
                        _viewModel.SalesOrderData.IsCash = true;
                    }
                    else
                    {
                        _viewModel.SalesOrderData.IsCash = false;
                    }
                    // Save reports success as a bool; a false result shows nothing and leaves the
                    // page open.
                    if (await _viewModel.SalesOrderData.Save().ConfigureAwait(false))
                    {
                        await _messageService.ShowAsync("Order Saved", "Horizon ERP");

                        // After success the view model is disposed and the page popped on the main
                        // thread, as in the back-button path.
                        Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            _viewModel.Dispose();
                            BindingContext = null;
                            await Navigation.PopAsync();
                        });
                        
                        
                    }
                }
                catch (Exception e1)
                {
                    // Exception messages starting with "##" are shown to the user; any other
                    // failure gets a generic message.
                    if (e1.Message.ToString().Substring(0,2)== "##")
                    {
                        string Error = e1.Message.ToString().Trim() ;
                        // Replace removes every "##" in the text, not just the prefix; for example
                        // "##Credit limit exceeded" is shown as "Credit limit exceeded".
                        Error = Error.Replace("##", "");
                        await _messageService.ShowAsync(Error, "Horizon ERP");
                    }
                    else
                    {
                        await _messageService.ShowAsync("Error Occured, Try Again", "Horizon ERP");
                    }
                }
            }
            else
            {
                await _messageService.ShowAsync("No Items to save", "Horizon ERP");
            }
           
        }
        /// <summary>
        /// Tapping a line in the preview switches to edit mode on that line and swaps the preview
        /// popup for the detail popup.
        /// </summary>
        private void SalesOrderItem_Tapped(object sender, EventArgs e)
        {
            if(SalesOrderItemList.SelectedItem != null)
            {
                _viewModel.ItemEditMode = true;
                _viewModel.SalesOrderItem = SalesOrderItemList.SelectedItem as SalesItemsViewModel;
                Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
                {
                    PopUpOrderPreview.IsVisible = false;
                    popupItemDetailView.IsVisible = true;
                });
            }
        }
        /// <summary>
        /// Closes the category popup and reloads the item list; with no category selected the
        /// filter is switched off first.
        /// </summary>
        private void CategoryFilter_Ok_Clicked(object sender, EventArgs e)
        {
            if (_viewModel.ItemCategoryList.Where(p => p.IsSelected == true).Count() == 0)
            {
                _viewModel.EnableCategoryFilter = false;
            }
            Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpItemCategoryFilter.IsVisible = false;
            });
            // The reload only runs when the command allows it at this moment; otherwise the list
            // is left as it was.
            if (_viewModel.LoadItemListCommand.CanExecute(null))
            {
                _viewModel.LoadItemListCommand.Execute(null);
            }
        }
        /// <summary>
        /// After confirmation, asks the order data to create a copy of itself. Any failure shows
        /// the generic error message.
        /// </summary>
        private async void DuplicateVoucher_Clicked(object sender, EventArgs e)
        {
            if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
            {
                try
                {
                    if(await _messageService.ShowAsync("Create copy of Order", true, "Horizon Erp"))
                    {
                        await _viewModel.SalesOrderData.CreateCopy().ConfigureAwait(false);
                    }
                }
                catch (Exception)
                {
                    await _messageService.ShowAsync("Error Occured, Try Again", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }
        /// <summary>
        /// Hands a saved order to the billing page. Only a nonzero SalesOrderId, meaning the order
        /// has been stored, leads to navigation.
        /// </summary>
        private async void Convert_Order_Clicked(object sender, EventArgs e)
        {
            if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
            {
                if(_viewModel.SalesOrderData.SalesOrderId != 0)
                {
                    ActivityIndicator DisplayIndicator = new ActivityIndicator();
                    DisplayIndicator.IsRunning = true;
                    DisplayIndicator.Color = Color.Blue;
                     // The id is copied into a local before the queued callback disposes the view
                     // model, so the new page gets the value even after disposal.
                     int SalesOrderId = _viewModel.SalesOrderData.SalesOrderId;
                    Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(async () =>
                    {
                        _viewModel.Dispose();
                        BindingContext = null;
                        // Inserting the billing page below this one and then popping replaces this
                        // page in the stack, so going back from billing skips it.
                        this.Navigation.InsertPageBefore(new BillItemSearchPage(Convert.ToInt32(SalesOrderId), true), this);
                        await Navigation.PopAsync();
                    });
                    DisplayIndicator.IsRunning = false;
                }
                else
                {
                    await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                }
            }
        }
        /// <summary>
        /// Printing follows one of three paths: an unsaved order (id 0) is offered a save first, an
        /// order with TransationFlg set is offered a save of its modifications, and any other order
        /// prints directly.
        /// </summary>
        private async void Print_Order_Clicked(object sender, EventArgs e)
        {
            if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
            {
                if (_viewModel.SalesOrderData.SalesOrderId == 0)
                {
                    // Declining the save leaves the order unsaved and prints nothing.
                    if (await _messageService.ShowAsync("Order Not Saved, Do you want to save?", true, "Horizon Erp"))
                    {
                        if (await _messageService.ShowAsync("Payment Terms :- Cash on delivery?", true, "Horizon Erp"))
                        {
                            _viewModel.SalesOrderData.IsCash = true;
                        }
                        else
                        {
                            _viewModel.SalesOrderData.IsCash = false;
                        }
                        try
                        {
                            if (await _viewModel.SalesOrderData.Save().ConfigureAwait(false))
                            {
                                await _messageService.ShowAsync("Order Saved", "Horizon ERP");
                                // After the first successful save the mode becomes "UPDATE", so
                                // any later Save of this data runs with that mode.
                                _viewModel.SalesOrderData.SaveMode = "UPDATE";
                                await _viewModel.PrintInvoice().ConfigureAwait(false);
                            }
                        }
                        catch (Exception e1)
                        {
                            if (e1.Message.ToString().Substring(0, 2) == "##")
                            {
                                string Error = e1.Message.ToString().Trim();
                                Error = Error.Replace("##", "");
                                await _messageService.ShowAsync(Error, "Horizon ERP");
                            }
                            else
                            {
                                await _messageService.ShowAsync("Error Occured, Try Again", "Horizon ERP");
                            }
                        }
                    }
                }
                else if (_viewModel.SalesOrderData.TransationFlg)
                {
                    if (await _messageService.ShowAsync("Do you want to save any modifications?", true, "Horizon Erp"))
                    {
                        try
                        {
                            if (await _viewModel.SalesOrderData.Save().ConfigureAwait(false))
                            {
                                await _messageService.ShowAsync("Order Modifications Saved", "Horizon ERP");
                                await _viewModel.PrintInvoice().ConfigureAwait(false);
                            }
                        }
                        catch (Exception e1)
                        {
                            if (e1.Message.ToString().Substring(0, 2) == "##")
                            {
                                string Error = e1.Message.ToString().Trim();
                                Error = Error.Replace("##", "");
                                await _messageService.ShowAsync(Error, "Horizon ERP");
                            }
                            else
                            {
                                await _messageService.ShowAsync("Error Occured, Try Again", "Horizon ERP");
                            }
                        }
                    }
                    else
                    {
                        // Declining prints the order without saving the modifications.
                        await _viewModel.PrintInvoice().ConfigureAwait(false);
                    }
                }
                else
                {
                    // The direct print path has its own catch that only shows the generic error
                    // message.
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
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }
        /// <summary>
        /// A quantity change reloads the selected item with the new value, but only when the item
        /// has a non-empty input unit.
        /// </summary>
        private async void QuantityIncrementDecrement_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
            {
                if (_viewModel.SelectedItem != null && _viewModel.SelectedItem.InputUnit != "" && _viewModel.SelectedItem.InputUnit != null)
                {
                    // When a unit change has just set the flag, this change is skipped and the
                    // flag is reset, so only the next stepper change reloads the item.
                    if (UnitChangeMode == false)
                    {
                        // The stepper value is read here, before the reload is queued on the main
                        // thread, so the callback uses the value from this event.
                        double Val = (sender as Stepper).Value;
                        Xamarin.Essentials.MainThread.BeginInvokeOnMainThread(async () => 
                        {
                            // ConfigureAwait(true) keeps the continuation on the captured context,
                            // which here is the main thread.
                            await _viewModel.QuickLoadItem(_viewModel.SelectedItem, Val).ConfigureAwait(true);
                        });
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
        /// <summary>
        /// A unit change with a non-empty input unit sets the flag and updates the unit, so the
        /// stepper change that may follow does not reload the item.
        /// </summary>
        private async void Unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
            {
                if (_viewModel.SelectedItem != null)
                {
                    if (_viewModel.SelectedItem.InputUnit != null && _viewModel.SelectedItem.InputUnit != "")
                    {
                        UnitChangeMode = true;
                        _viewModel.UpdateUnit(_viewModel.SelectedItem);
                    }
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
            
        }
        /// <summary>
        /// EnableCategoryFilter tracks whether any category is checked; for example, unchecking the
        /// last checked category switches it off. The item list is then reloaded.
        /// </summary>
        private void Filter_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (_viewModel.ItemCategoryList.Where(p => p.IsSelected == true).Count() != 0)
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
        /// <summary>
        /// Reloads the item list through the command with the current filter settings, without
        /// changing EnableCategoryFilter.
        /// </summary>
        private void MainFilter_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (_viewModel.LoadItemListCommand.CanExecute(null))
            {
                _viewModel.LoadItemListCommand.Execute(null);
            }
        }
    }
}
