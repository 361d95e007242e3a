/*
 * Drives a Xamarin.Forms page for building, editing, previewing, saving, duplicating and printing
 * an incoming stock transfer. Nearly all state lives in the StkTransferInItemSearchViewModel bound
 * as BindingContext, and the page routes UI events to it and shows or hides popups on the main
 * thread. On appearing, the view model is initialised first and then either loads the journal id
 * given to the constructor or starts a new transfer, so an id of zero means a new transfer. Most
 * handlers check for internet access first and show a message instead of calling the view model
 * when it is missing. Server errors whose message starts with "##" are shown to the user with the
 * markers removed.
 */
using TorroVan.ViewModels;
using TelmeVel.DataModels;
using CyveZo;
using Newtonsoft.Json;
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StkTransferInItemSearchPage : ContentPage
    {
        /// <summary>
        /// Journal to open. Zero is the default left by the parameterless constructor; it makes
        /// OnAppearing start a new transfer and makes a source godown change reload the item cart.
        /// </summary>
        private int StkJournalId;
        private StkTransferInItemSearchViewModel _viewModel;
        /// <summary>
        /// Resolved once when the page is created. The ShowAsync overload with a bool argument
        /// returns the user's yes or no answer, and the other overload only displays a message.
        /// </summary>
        private IMessageService _messageService = DependencyService.Get<IMessageService>();
        /// <summary>
        /// Set by Unit_SelectedIndexChanged and cleared by the stepper handler, so the first
        /// quantity stepper change after a unit change is skipped instead of reloading the item.
        /// </summary>
        private bool UnitChangeMode = false;

        public StkTransferInItemSearchPage()
        {
            InitializeComponent();
            // The three list templates are assigned in code before the view model is created and
            // bound.
            ItemListView.ItemTemplate = new DataTemplate(CreateItemView);
            StockJournalItemList.ItemTemplate = new DataTemplate(LoadStockJournalItemTemplate);
            ItemCategoryListView.ItemTemplate = CreateSelectionItemTemplate();
            BindingContext = _viewModel = new StkTransferInItemSearchViewModel();
        }

        /// <summary>
        /// Same setup as the default constructor, but the journal id is stored first so OnAppearing
        /// loads that existing transfer.
        /// </summary>
        public StkTransferInItemSearchPage(int _StkJournalId)
        {
            this.StkJournalId = _StkJournalId;
            InitializeComponent();
            ItemListView.ItemTemplate = new DataTemplate(CreateItemView);
            StockJournalItemList.ItemTemplate = new DataTemplate(LoadStockJournalItemTemplate);
            ItemCategoryListView.ItemTemplate = CreateSelectionItemTemplate();
            BindingContext = _viewModel = new StkTransferInItemSearchViewModel();
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
        }

        /// <summary>
        /// Any exception from the view model calls is caught here and reported as a connectivity
        /// problem, whatever its cause.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    await _viewModel.OnAppearing().ConfigureAwait(false);

                    // Runs only after _viewModel.OnAppearing has completed, so loading or creating
                    // the transfer always follows the view model's own initialisation.
                    if (StkJournalId != 0)
                        await _viewModel.LoadStockTransfer(this.StkJournalId).ConfigureAwait(false);
                    else
                        await _viewModel.NewStockTransfer().ConfigureAwait(false);
                }
                catch (Exception er)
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
        /// When online, disposal, unbinding and PopAsync are queued on the main thread and the base
        /// result is returned. When offline, the message is started without being awaited, and
        /// returning true consumes the back press so the page stays open.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    this._viewModel.Dispose();
                    this.BindingContext = null;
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
        /// Turns category filtering on before the popup is shown. CategoryFilter_Ok_Clicked turns
        /// it off again if the user leaves every category unchecked.
        /// </summary>
        private void FilterItem_Clicked(object sender, EventArgs e)
        {
            _viewModel.EnableCategoryFilter = true;
            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpItemCategoryFilter.IsVisible = true;
            });
        }

        private void searchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // searchBar.Text can be null after the cancel button clears it, so it is treated as empty.
            _viewModel.FilterItems((searchBar.Text ?? "").Trim());
        }

        /// <summary>
        /// The tapped search result becomes SelectedItem. Items not yet in the transfer are fetched
        /// by id through LoadItem. Items already in it are opened through LoadItemForEdit with
        /// ItemEditMode set. In both cases the item detail popup is then shown.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    if (ItemListView.SelectedItem != null)
                    {
                        _viewModel.SelectedItem = (MobOnlineGetItemListWithPriceType)ItemListView.SelectedItem;

                        if (!_viewModel.SelectedItem.InCurrentStkTransfer)
                        {
                            // ItemId is converted with Convert.ToInt32, so a value that cannot be
                            // converted throws and lands in the catch below.
                            await _viewModel.LoadItem(System.Convert.ToInt32(_viewModel.SelectedItem.ItemId)).ConfigureAwait(false);
                        }
                        else
                        {
                            _viewModel.ItemEditMode = true;
                            _viewModel.LoadItemForEdit(System.Convert.ToInt32(_viewModel.SelectedItem.ItemId));
                        }

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            popupItemDetailView.IsVisible = true;
                        });
                    }
                }
                catch (Exception er)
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
        /// Adds the item in the detail popup to the transfer, hides the popup, and then reapplies
        /// the current search text. Any exception, including one from AppendItemToBill, leaves the
        /// popup open and shows the connectivity message.
        /// </summary>
        private async void Add_Item_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    await _viewModel.AppendItemToBill().ConfigureAwait(false);

                    MainThread.BeginInvokeOnMainThread(() =>
                    {
                        popupItemDetailView.IsVisible = false;
                    });

                    // When the search bar has never been filled, Text is null and the list is not
                    // filtered again here.
                    if (searchBar.Text != null) // refreshing filter - making Stock Avalilablity refresh
                    {
                        _viewModel.FilterItems(searchBar.Text.ToString().Trim());
                    }
                }
                catch (Exception er)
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
        /// Only shows the preview popup. Its contents come from bindings to the view model.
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
        /// Saves only when the transfer has at least one line. On success it confirms, then
        /// disposes the view model, unbinds and pops the page, the same way as the back button.
        /// When Save returns false, nothing is shown and the page stays open.
        /// </summary>
        public async void Save_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                if (_viewModel.StockTransferINData.StockTransferItems.Count > 0)
                {
                    try
                    {
                        if (await _viewModel.StockTransferINData.Save().ConfigureAwait(false))
                        {
                            await _messageService.ShowAsync("Stock Transfer IN Saved", "Horizon ERP");

                            MainThread.BeginInvokeOnMainThread(async () =>
                            {
                                _viewModel.Dispose();
                                BindingContext = null;
                                await Navigation.PopAsync();
                            });
                        }


                    }
                    catch (Exception er)
                    {
                        // Messages that begin with "##" are treated as text meant for the user.
                        // Replace removes every "##" in the message, not only the leading pair:
                        // "##Stock short##" is shown as "Stock short". Any other exception gets a
                        // generic retry message.
                        if ((er.Message.ToString().Substring(0, 2) == "##"))
                        {
                            string msg = er.Message.ToString().Trim();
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
                    await _messageService.ShowAsync("No Items to save", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        /// <summary>
        /// Tapping a line in the preview sets edit mode and hands that line to the view model. It
        /// then closes the preview and opens the same detail popup used for adding, so that popup
        /// serves both adding and editing.
        /// </summary>
        private void StockJournalItem_Tapped(object sender, EventArgs e)
        {
            if (StockJournalItemList.SelectedItem != null)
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

        private void CategoryFilter_Ok_Clicked(object sender, EventArgs e)
        {
            // When no category is checked, filtering is switched off rather than applied with an
            // empty selection. The popup is then closed and the item list is reloaded through the
            // command, but only if CanExecute allows it.
            if (_viewModel.ItemCategoryList.Where(p => p.IsSelected == true).Count() == 0)
            {
                _viewModel.EnableCategoryFilter = false;
            }

            MainThread.BeginInvokeOnMainThread(() =>
            {
                PopUpItemCategoryFilter.IsVisible = false;
            });

            if (_viewModel.LoadItemListCommand.CanExecute(null))
                _viewModel.LoadItemListCommand.Execute(null);


        }

        /// <summary>
        /// Copies only a transfer that already has a journal id and only after the user confirms.
        /// Declining does nothing, and any failure in CreateCopy shows a generic message.
        /// </summary>
        private async void DuplicateVoucher_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                if (_viewModel.StockTransferINData.StkJournalId != 0)
                {
                    if (await _messageService.ShowAsync("Create copy of Invoice", true, "Horizon Erp"))
                    {
                        try
                        {
                            await _viewModel.StockTransferINData.CreateCopy().ConfigureAwait(false);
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
        /// Printing always offers a save first. An unsaved transfer (journal id zero) is printed
        /// only if the user agrees to save and Save returns true, so declining prints nothing. For
        /// a saved transfer, agreeing saves and then prints, while declining prints the stored
        /// version without saving.
        /// </summary>
        private async void Preview_Print_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                if (_viewModel.StockTransferINData.StkJournalId == 0) // check for save
                {
                    if (await _messageService.ShowAsync("Stock Transfer Not Saved, Do you want to save?", true, "Horizon Erp"))
                    {
                        try
                        {
                            if (await _viewModel.StockTransferINData.Save().ConfigureAwait(false))
                            {
                                await _messageService.ShowAsync("Stock Transfer Saved", "Horizon ERP");

                                await _viewModel.PrintInvoice().ConfigureAwait(false);
                            }
                        }
                        catch (Exception er)
                        {
                            // Uses the same "##" message handling as Save_Clicked.
                            if ((er.Message.ToString().Substring(0, 2) == "##"))
                            {
                                string msg = er.Message.ToString().Trim();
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
                    // A journal id other than zero means the transfer was saved before, so the
                    // question is about saving later changes, not the first save.
                    if (await _messageService.ShowAsync("Do you want to save any modifications?", true, "Horizon Erp"))
                    {
                        try
                        {
                            if (await _viewModel.StockTransferINData.Save().ConfigureAwait(false))
                            {
                                await _messageService.ShowAsync("Stock Transfer Modifications Saved", "Horizon ERP");

                                await _viewModel.PrintInvoice().ConfigureAwait(false);
                            }
                        }
                        catch (Exception er)
                        {
                            if ((er.Message.ToString().Substring(0, 2) == "##"))
                            {
                                string msg = er.Message.ToString().Trim();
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
            }

        }

        /// <summary>
        /// Acts only when an item is selected and its InputUnit is neither null nor empty. When
        /// UnitChangeMode is set, this event is consumed and the flag cleared instead of reloading
        /// the item.
        /// </summary>
        private async void QuantityIncrementDecrement_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            double Val;
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                if (_viewModel.SelectedItem != null && _viewModel.SelectedItem.InputUnit != "" && _viewModel.SelectedItem.InputUnit != null)
                {
                    if (!UnitChangeMode)
                    {
                        // The stepper value is read now, before the work is queued, so
                        // QuickLoadItem gets the value this event carried even if the stepper
                        // changes again before the queued call runs.
                        Val = ((Stepper)sender).Value;

                        // The queued lambda is not awaited by this handler, so exceptions from
                        // QuickLoadItem are not caught here.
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
        /// Uses the same selected-item and InputUnit checks as the stepper handler. UnitChangeMode
        /// is set before UpdateUnit is awaited, so the next stepper change is skipped once.
        /// </summary>
        private async void Unit_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {                
                if (_viewModel.SelectedItem != null && _viewModel.SelectedItem.InputUnit != null && _viewModel.SelectedItem.InputUnit != "")
                {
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
        /// Copies the chosen godown's id and name into both the view model and the transfer data.
        /// For a new transfer (journal id zero) the item cart is reloaded as well. The item list is
        /// reloaded in every case. Unlike most handlers, this one does not check connectivity.
        /// </summary>
        private void SourceGodown_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_viewModel.SelectedGodown != null)
            {
                _viewModel.SourceGodownId = _viewModel.SelectedGodown.Id;
                _viewModel.StockTransferINData.SourceGodown = _viewModel.SourceGodownId;
                _viewModel.StockTransferINData.SourceGodownName = _viewModel.SelectedGodown.Name;
                if (StkJournalId == 0)
                {
                    // Refreshing item cart         
                    _viewModel.LoadItemCart(); // Refresing search list account avaiable stocks.
                }
                if (_viewModel.LoadItemListCommand.CanExecute(null))
                    _viewModel.LoadItemListCommand.Execute(null);
            }
        }

        /// <summary>
        /// Any change to the main filter checkbox reloads the item list through the same command
        /// and CanExecute check as the category filter.
        /// </summary>
        private void MainFilter_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            if (_viewModel.LoadItemListCommand.CanExecute(null))
                _viewModel.LoadItemListCommand.Execute(null);
        }        
    }
}
