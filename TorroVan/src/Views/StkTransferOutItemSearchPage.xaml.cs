/*
 * Code-behind for a page that builds a new outgoing stock transfer or edits an existing one, with
 * a view model created in the constructor as its binding context. On appearing it loads the view
 * model's data, then loads the transfer for a nonzero journal id or starts a new one. Most
 * handlers check network access before calling view model methods, and they show or hide the item
 * detail, bill preview and category filter popups on the main thread. Saving and printing first
 * require a destination godown and go through StockTransferOutData.Save. UnitChangeMode links the
 * unit picker to the quantity stepper so that one stepper change after a unit change is skipped.
 */
using TorroVan.ViewModels;
using TorroVan.Views;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Data;
using CyveZo;
using TelmeVel.DataModels;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StkTransferOutItemSearchPage : ContentPage
    {
        /// <summary>
        /// Zero means a new transfer. A nonzero value makes OnAppearing load that journal and stops
        /// a destination change from reloading the item cart.
        /// </summary>
        private int StkJournalId;
        private StkTransferOutItemSearchViewModel _viewModel;
        /// <summary>
        /// Set by Unit_SelectedIndexChanged and cleared only by the next quantity stepper change
        /// that passes its checks. That change then skips QuickLoadItem.
        /// </summary>
        private bool UnitChangeMode;
        /// <summary>
        /// Resolved once, when the page is constructed. Every alert and confirmation on the page
        /// goes through this service.
        /// </summary>
        private IMessageService _messageService = DependencyService.Get<IMessageService>();

        /// <summary>
        /// StkJournalId stays at its default of 0, so OnAppearing starts a new transfer.
        /// </summary>
        public StkTransferOutItemSearchPage()
        {
            InitializeComponent();
            // The list templates are built in code and assigned before the binding context is set.
            StockJournalItemList.ItemTemplate = CreateStockJournalItemTemplate();
            ItemCategoryListView.ItemTemplate = LoadDataTemplate();
            BindingContext = _viewModel = new StkTransferOutItemSearchViewModel();
        }

        /// <summary>
        /// The id is stored before InitializeComponent. OnAppearing later reads it to choose
        /// between loading and creating a transfer.
        /// </summary>
        public StkTransferOutItemSearchPage(int _StkJournalId)
        {
            StkJournalId = _StkJournalId;
            InitializeComponent();
            StockJournalItemList.ItemTemplate = CreateStockJournalItemTemplate();
            ItemCategoryListView.ItemTemplate = LoadDataTemplate();
            BindingContext = _viewModel = new StkTransferOutItemSearchViewModel();
        }
        /// <summary>
        /// Only calls the base method, so nothing is released here. Disposal happens in the back
        /// and save paths.
        /// </summary>
        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
        }
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Offline, nothing is loaded and only a message is shown, so the page stays
            // unpopulated until it appears again with internet.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // The view model's own OnAppearing is awaited first, so its data is in place
                    // before the transfer is loaded or created.
                    await _viewModel.OnAppearing().ConfigureAwait(false);
                    if (StkJournalId != 0)
                    {
                        await _viewModel.LoadStockTransfer(StkJournalId).ConfigureAwait(false);
                    }
                    else
                    {
                        await _viewModel.NewStockTransfer().ConfigureAwait(false);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure in the load sequence is reported as a connectivity problem. The
                    // exception text is not shown.
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }
        /// <summary>
        /// With internet, disposing, unbinding and popping are queued on the main thread, and the
        /// base result is returned. Offline, returning true consumes the back press, so the page
        /// stays open.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {

            var answer = Connectivity.NetworkAccess;
            if (answer == NetworkAccess.Internet)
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
                // The method is synchronous, so the alert task is started but not awaited.
                var t = _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                return true;
            }
        }

        private void FilterItem_Clicked(object sender, EventArgs e)
        {
            // The filter flag is set before the popup is shown. CategoryFilter_Ok_Clicked clears
            // it again if no category ends up selected.
            _viewModel.EnableCategoryFilter = true;
            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpItemCategoryFilter.IsVisible = true;
            });
        }

        /// <summary>
        /// Runs on every text change, so the item list is filtered as the user types, with
        /// surrounding spaces removed.
        /// </summary>
        private void searchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A null searchBar.Text is treated as empty text.
            _viewModel.FilterItems((searchBar.Text ?? string.Empty).Trim());
        }

        /// <summary>
        /// Does nothing when no row is selected. The tapped row decides between adding a new line
        /// and editing an existing one.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            var answer = Connectivity.NetworkAccess;
            if (answer == NetworkAccess.Internet)
            {
                try
                {
                    if (ItemListView.SelectedItem is not null)
                    {
                        // The selected row is cast directly to MobOnlineGetItemListWithPriceType,
                        // and its ItemId is converted with Convert.ToInt32 for the load calls.
                        _viewModel.SelectedItem = (MobOnlineGetItemListWithPriceType)ItemListView.SelectedItem;
                        // An item not yet in the transfer is fetched with LoadItem and awaited. An
                        // item already in it is opened in edit mode with LoadItemForEdit.
                        if (_viewModel.SelectedItem.InCurrentStkTransfer == false)
                        {
                            await _viewModel.LoadItem(Convert.ToInt32(_viewModel.SelectedItem.ItemId)).ConfigureAwait(false);
                        }
                        else
                        {
                            _viewModel.ItemEditMode = true;
                            _viewModel.LoadItemForEdit(Convert.ToInt32(_viewModel.SelectedItem.ItemId));
                        }
                        // After ConfigureAwait(false) the code may no longer be on the UI thread,
                        // so the popup is shown through the main-thread dispatcher.
                        MainThread.BeginInvokeOnMainThread(() =>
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

        private async void Add_Item_Clicked(object sender, EventArgs e)
        {
            var answer = Connectivity.NetworkAccess;
            if (answer == NetworkAccess.Internet)
            {
                try
                {
                    // The popup is hidden only after AppendItemToBill completes. If it throws, the
                    // popup stays open and the connectivity message is shown.
                    await _viewModel.AppendItemToBill().ConfigureAwait(false);
                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        popupItemDetailView.IsVisible = false;
                    });
                    // The current search is applied again after the append. With a null search
                    // text, the list is not filtered again.
                    if (searchBar.Text != null)
                    {
                        _viewModel.FilterItems(searchBar.Text.ToString().Trim());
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
        /// Only toggles the preview popup. No network check is needed because nothing is loaded.
        /// </summary>
        private void Preview_Button_Clicked(object sender, EventArgs e)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpBillPreview.IsVisible = true;
            });
        }
        private void Preview_Ok_Clicked(object sender, EventArgs e)
        {
            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpBillPreview.IsVisible = false;
            });

        }
        /// <summary>
        /// The checks run in a fixed order: destination godown, then network, then at least one
        /// item line. Each failed check shows its own message and stops.
        /// </summary>
        public async void Save_Clicked(object sender, EventArgs e)
        {
            if (_viewModel.DestinationGodownId != 0)
            {
                var answer = Connectivity.NetworkAccess;
                if (answer == NetworkAccess.Internet)
                {
                    if (_viewModel.StockTransferOutData.StockTransferItems.Count > 0)
                    {
                        try
                        {
                            var IsSaved = await _viewModel.StockTransferOutData.Save().ConfigureAwait(false);
                            // The page is closed only when Save returns true. A false result shows
                            // no message and leaves the page open.
                            if (IsSaved)
                            {
                                await _messageService.ShowAsync("Stock Transfer OUT Saved", "Horizon ERP");
                                MainThread.BeginInvokeOnMainThread(async () =>
                                {
                                    _viewModel.Dispose();
                                    BindingContext = null;
                                    await Navigation.PopAsync();
                                });
                            }
                        }
                        catch (Exception ex)
                        {
                            // Exception messages that start with "##" are shown to the user with
                            // every "##" removed. For example, "##Qty short" is shown as "Qty
                            // short". Any other exception gets the generic message.
                            if (ex.Message.ToString().Substring(0, 2) == "##")
                            {
                                string Msg = ex.Message.ToString().Trim();
                                Msg = Msg.Replace("##", "");
                                await _messageService.ShowAsync(Msg, "Horizon ERP");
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
                else
                {
                    await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("Please Select Destination godown", "Horizon ERP");
            }
        }

        /// <summary>
        /// Edits a line already in the transfer without a network check. The preview popup is
        /// swapped for the detail popup in one main-thread step.
        /// </summary>
        private void StockJournalItem_Tapped(object sender, EventArgs e)
        {
            if (StockJournalItemList.SelectedItem is not null)
            {
                _viewModel.ItemEditMode = true;
                _viewModel.StockJournalItem = (StockJournalItemsViewModel)StockJournalItemList.SelectedItem;
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    PopUpBillPreview.IsVisible = false;
                    popupItemDetailView.IsVisible = true;
                });
            }
        }

        /// <summary>
        /// If no category is selected when the popup closes, the filter flag is turned off. The
        /// item list is then reloaded through the command if it can run.
        /// </summary>
        private void CategoryFilter_Ok_Clicked(object sender, EventArgs e)
        {
            if (_viewModel.ItemCategoryList.Where(p => p.IsSelected == true).Count() == 0)
            {
                _viewModel.EnableCategoryFilter = false;
            }
            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpItemCategoryFilter.IsVisible = false;
            });
            if (_viewModel.LoadItemListCommand.CanExecute(null))
            {
                _viewModel.LoadItemListCommand.Execute(null);
            }
        }

        /// <summary>
        /// Only a transfer that already has a journal id can be copied. The user must confirm
        /// before CreateCopy runs, and any failure gets the generic message.
        /// </summary>
        private async void DuplicateVoucher_Clicked(object sender, EventArgs e)
        {
            var answer = Connectivity.NetworkAccess;
            if (answer == NetworkAccess.Internet)
            {
                if (_viewModel.StockTransferOutData.StkJournalId != 0)
                {
                    if (await _messageService.ShowAsync("Create copy of Invoice", true,"Horizon Erp"))
                    {
                        try
                        {
                            await _viewModel.StockTransferOutData.CreateCopy().ConfigureAwait(false);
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
            }
        }

        /// <summary>
        /// For an unsaved transfer, declining the save prompt does nothing. For a saved transfer,
        /// declining prints directly. In both save paths, printing follows only when Save returns
        /// true.
        /// </summary>
        private async void Preview_Print_Clicked(object sender, EventArgs e)
        {
            if (_viewModel.DestinationGodownId != 0)
            {
                var answer = Connectivity.NetworkAccess;
                if (answer == NetworkAccess.Internet)
                {
                    // A journal id of zero means the transfer has never been saved, so printing
                    // needs a save first.
                    if (_viewModel.StockTransferOutData.StkJournalId == 0)
                    {
                        if (await _messageService.ShowAsync("Stock Transfer Not Saved, Do you want to save?", true,"Horizon Erp"))
                        {
                            try
                            {
                                var IsSaved = await _viewModel.StockTransferOutData.Save().ConfigureAwait(false);
                                if (IsSaved)
                                {
                                    await _messageService.ShowAsync("Stock Transfer Saved", "Horizon ERP");
                                    await _viewModel.PrintInvoice().ConfigureAwait(false);
                                }
                            }
                            catch (Exception ex)
                            {
                                if (ex.Message.ToString().Substring(0, 2) == "##")
                                {
                                    string Msg = ex.Message.ToString().Trim();
                                    Msg = Msg.Replace("##", "");
                                    await _messageService.ShowAsync(Msg, "Horizon ERP");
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
                        // Accepting saves the modifications and then prints. The else branch
                        // prints the stored transfer unchanged.
                        if (await _messageService.ShowAsync("Do you want to save any modifications?", true, "Horizon Erp"))
                        {
                            try
                            {
                                var IsSaved = await _viewModel.StockTransferOutData.Save().ConfigureAwait(false);
                                if (IsSaved)
                                {
                                    await _messageService.ShowAsync("Stock Transfer Modifications Saved", "Horizon ERP");
                                    await _viewModel.PrintInvoice().ConfigureAwait(false);
                                }
                            }
                            catch (Exception ex)
                            {
                                if (ex.Message.ToString().Substring(0, 2) == "##")
                                {
                                    string Msg = ex.Message.ToString().Trim();
                                    Msg = Msg.Replace("##", "");
                                    await _messageService.ShowAsync(Msg, "Horizon ERP");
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
                }
            }
            else
            {
                await _messageService.ShowAsync("Please Select Destination godown", "Horizon ERP");
            }

        }

        /// <summary>
        /// Requires a selected item with a non-empty InputUnit. Without one, stepper changes are
        /// ignored while online.
        /// </summary>
        private async void QuantityIncrementDecrement_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            var answer = Connectivity.NetworkAccess;
            if (answer == NetworkAccess.Internet)
            {
                if (_viewModel.SelectedItem is not null && _viewModel.SelectedItem.InputUnit != "" && _viewModel.SelectedItem.InputUnit != null)
                {
                    // While UnitChangeMode is set, this change only clears the flag and does not
                    // call QuickLoadItem.
                    if (!UnitChangeMode)
                    {
                        // The stepper value is read here, before dispatching, so the queued lambda
                        // uses the value from the time of the event.
                        var Val = ((Xamarin.Forms.Stepper)(sender)).Value;
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            await _viewModel.QuickLoadItem(_viewModel.SelectedItem, Val).ConfigureAwait(false);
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
        /// Needs the same selected item and non-empty InputUnit as the stepper handler before
        /// updating the unit.
        /// </summary>
        private async void Unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            var answer = Connectivity.NetworkAccess;
            if (answer == NetworkAccess.Internet)
            {
                if (_viewModel.SelectedItem is not null && _viewModel.SelectedItem.InputUnit != null && _viewModel.SelectedItem.InputUnit != "")
                {
                    // The flag is raised before UpdateUnit runs. The next qualifying stepper
                    // change is then consumed instead of reloading the item.
                    UnitChangeMode = true;
                    await _viewModel.UpdateUnit(_viewModel.SelectedItem).ConfigureAwait(false);
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        /// <summary>
        /// Choosing a destination copies its id into both the view model and the transfer data,
        /// which the save and print guards check, and its name into the transfer for the preview.
        /// The item cart is reloaded only for a new transfer, so an existing transfer's lines are
        /// not replaced. The item list is refreshed in both cases.
        /// </summary>
        private void DestinationGodown_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A null selection does nothing, so the ids and name on the transfer keep their
            // previous values.
            if (_viewModel.SelectedGodown is not null)
            {
                _viewModel.DestinationGodownId = _viewModel.SelectedGodown.Id;
                _viewModel.StockTransferOutData.DestinationGodown = _viewModel.SelectedGodown.Id;
                _viewModel.StockTransferOutData.DestinationGodownName = _viewModel.SelectedGodown.Name;
                if (StkJournalId == 0)
                {
                    _viewModel.LoadItemCart();
                }

                if (_viewModel.LoadItemListCommand.CanExecute(null))
                {
                    _viewModel.LoadItemListCommand.Execute(null);
                }
            }
        }

        /// <summary>
        /// Reloads the item list on every toggle, checked or unchecked, and performs no network
        /// check of its own.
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
