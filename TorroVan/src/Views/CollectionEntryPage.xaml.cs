/*
 * Runs a page for entering a receipt against a ledger entry, with its fields bound to a view model
 * built from the ledger info. When the page appears, and only if the device is online, it loads
 * the view model, the receipt defaults and the bank list. Saving either goes straight to an
 * on-account save or first opens a bill allocation popup whose OK button saves. A successful save
 * from either path asks whether to print, then disposes the view model, clears the binding context
 * and pops the page on the main thread.
 */
using TorroVan.ViewModels;
using CyveZo;
using TelmeVel.DataModels;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CollectionEntryPage : ContentPage
    {
        CollectionEntryViewModel _viewModel;
        /// <summary>
        /// Resolved once when the page is created and used for every alert and yes/no prompt on
        /// this page.
        /// </summary>
        IMessageService _messageService = DependencyService.Get<IMessageService>();

        public CollectionEntryPage()
        {
            // The parameterless constructor gives the view model a new, empty ledger record to
            // work from.
            LedgerInfoSalesVoucher _LedgerInfo = new LedgerInfoSalesVoucher();
            InitializeComponent();
            BindingContext = _viewModel = new CollectionEntryViewModel(_LedgerInfo);
        }
        public CollectionEntryPage(LedgerInfoSalesVoucher _LedgerInfo)
        {
            InitializeComponent();
            try
            {
                BindingContext = _viewModel = new CollectionEntryViewModel(_LedgerInfo);
            }
            catch (Exception)
            {
                throw;
            }
        }
        protected async override void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected async override void OnAppearing()
        {
            base.OnAppearing();
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // The view model's own OnAppearing must finish before the defaults and bank
                    // list load, and those two then run together.
                    await _viewModel.OnAppearing().ConfigureAwait(false);
                    // If either load fails, the exception from WhenAll lands in the catch below
                    // and is shown only as a connectivity message.
                    await Task.WhenAll(new List<Task> { _viewModel.ReceiptDat.LoadNewReceiptDefaults(), _viewModel.LoadBankList() }).ConfigureAwait(false);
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
        protected override bool OnBackButtonPressed()
        {
            // When online, the dispose and pop are queued on the main thread and the base result
            // is returned. When offline, returning true consumes the back press, so the page stays
            // open.
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                MainThread.BeginInvokeOnMainThread(async () =>
                {
                    _viewModel?.Dispose();
                    BindingContext = null;
                    await Navigation.PopAsync();
                });
                return base.OnBackButtonPressed();
            }
            else
            {
                // Not awaited, because this override must return a bool synchronously.
                _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                return true;
            }
        }

        private void Cancel_Receipt_Clicked(object sender, EventArgs e)
        {
            this.Navigation.PopAsync();
        }

        private async void Save_Receipt_Clicked(object sender, EventArgs e)
        {
            {
                // A received amount of zero or less never reaches either save path.
                if (_viewModel.ReceiptDat.RecAmt > 0)
                {
                    // For example, with IsOnAcc false and three reference vouchers, the popup
                    // opens and saving waits for BillRef_Ok_Clicked. With no vouchers, the code
                    // falls to the else branch and saves on account.
                    if (!_viewModel.ReceiptDat.IsOnAcc && _viewModel.ReceiptDat.RefVoucherList.Count > 0)
                    {
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            PopUpBillAllocation.IsVisible = true;
                        });
                    }
                    else
                    {
                        // Set before saving so the receipt is stored as on account even if
                        // allocation had been expected.
                        _viewModel.ReceiptDat.IsOnAcc = true;
                        try
                        {
                            if (await _viewModel.SaveReceipt().ConfigureAwait(false))
                            {
                                await _messageService.ShowAsync("Receipt Saved", "Horizon ERP");
                                // This overload takes a bool and returns the user's yes/no answer;
                                // printing runs only on yes.
                                if (await _messageService.ShowAsync("Do you want to print ?", true, "Horizon Erp"))
                                {
                                    await _viewModel.PrintReceipt().ConfigureAwait(false);
                                }
                                // After ConfigureAwait(false) the code may not be on the UI
                                // thread, so disposal, unbinding and navigation are posted back to
                                // the main thread.
                                MainThread.BeginInvokeOnMainThread(async () =>
                                {
                                    _viewModel?.Dispose();
                                    BindingContext = null;
                                    await Navigation.PopAsync();
                                });
                            }
                            else
                            {
                                await _messageService.ShowAsync("Receipt Not Saved", "Horizon ERP");
                            }
                        }
                        catch (Exception)
                        {
                            await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                        }
                    }
                }
                else
                {
                    await _messageService.ShowAsync("Please Enter Received Amount", "Horizon ERP");
                }
            }
        }
        private async void BillRef_Ok_Clicked(object sender, EventArgs e)
        {
            // If validation fails, the popup stays visible so the user can correct the amounts
            // before retrying.
            if (_viewModel.ValidateBillAllocation())
            {
                MainThread.BeginInvokeOnMainThread(() =>
                {
                    PopUpBillAllocation.IsVisible = false;
                });
                // As on the on-account path, a failed save is reported instead of escaping the
                // async void handler.
                try
                {
                    if (await _viewModel.SaveReceipt().ConfigureAwait(false))
                    {
                        await _messageService.ShowAsync("Receipt Saved", "Horizon ERP");
                        if (await _messageService.ShowAsync("Do you want to print ?", true, "Horizon Erp"))
                        {
                            await _viewModel.PrintReceipt().ConfigureAwait(false);
                        }
                        MainThread.BeginInvokeOnMainThread(async () =>
                        {
                            _viewModel?.Dispose();
                            BindingContext = null;
                            await Navigation.PopAsync();
                        });
                    }
                    else
                    {
                        await _messageService.ShowAsync("Receipt Not Saved", "Horizon ERP");
                    }
                }
                catch (Exception)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }

            }
            else
            {
                await _messageService.ShowAsync("Bill Allocation Mismatch", "Horizon ERP");
            }
        }

        private void BillRefItem_Tapped(object sender, EventArgs e)
        {
            if (BillRefList.SelectedItem != null)
            {
                // The tapped row is cast to the allocation item type and handed to the view model,
                // which fills in its amount.
                VchRefAllocationViewModel _obj = (VchRefAllocationViewModel)BillRefList.SelectedItem;
                _viewModel.AutoAllocateAmount(_obj);
            }
        }

    }

}
