/*
 * Each time the tabbed billing page appears, it marks the app as open in static view-model flags.
 * If a transaction-history popup is pending, it fills in missing statement dates, starts a
 * pending-bill count and loads the customer's history by card code or by ledger id. A company
 * default can then switch the page to the new-customer popup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System;
using TorroVan.ViewModels;
using TelmeVel.Services;
using Xamarin.Essentials;
using System.Threading.Tasks;
using TelmeVel.DataModels;
using TorroVan.Util;

using Application = Xamarin.Forms.Application;
using Xamarin.Forms;
using CyveZo;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class POSBillingStartPage : TabbedPage
    {
        POSBillingStartPageViewModel POSBillingStartPageViewModelObj;

        public POSBillingStartPage()
        {
            InitializeComponent ();

            // The view model comes from the BindingContext set up by InitializeComponent, so this
            // cast must come after that call.
            POSBillingStartPageViewModelObj = (POSBillingStartPageViewModel)this.BindingContext;
        }

        protected override void OnAppearing()
        {
            try
            {   
                POSBillingStartPageViewModel.isAppClosed = false;
                POSBillingStartPageViewModel.isDefaultBillingPageAppOpen = true;

                if (POSBillingStartPageViewModelObj.isModalPopupToDisplayTransactionHistory)
                {
                    // A date whose year formats as "1900" counts as unset and is replaced with the
                    // current time, so the range below always has real dates.
                    if(POSBillingStartPageViewModelObj.LedgerStatementFromDate == null || POSBillingStartPageViewModelObj.LedgerStatementFromDate.ToString("yyyy") == "1900")
                    {
                        POSBillingStartPageViewModelObj.LedgerStatementFromDate = DateTime.Now;
                    }

                    if (POSBillingStartPageViewModelObj.LedgerStatementToDate == null || POSBillingStartPageViewModelObj.LedgerStatementToDate.ToString("yyyy") == "1900")
                    {
                        POSBillingStartPageViewModelObj.LedgerStatementToDate = DateTime.Now;
                    }

                    // The dates are passed as strings from default ToString, which follows the
                    // current culture. The returned task is kept but not awaited, so the rest of
                    // OnAppearing runs while the count is still in progress.
                    Task task = POSBillingStartPageViewModelObj.GetPendingBillCount(POSBillingStartPageViewModelObj.CustomerData.LedgId, false, POSBillingStartPageViewModelObj.LedgerStatementFromDate.ToString(), POSBillingStartPageViewModelObj.LedgerStatementToDate.ToString());

                    // If both search flags are false, no history is loaded here.
                    if (POSBillingStartPageViewModelObj.SearchWithCustomerPhoneNumber)
                    {
                        POSBillingStartPageViewModelObj.ShowAllTransactionForCustomer(POSBillingStartPageViewModelObj.CustomerPrivilageCardCode);
                    }
                    else if (POSBillingStartPageViewModelObj.SearchWithCustomerName)
                    {
                        POSBillingStartPageViewModelObj.ShowAllTransactionForCustomer(POSBillingStartPageViewModelObj.CustomerData.LedgId.ToString());
                    }

                    // Clearing the flag once more than two entries exist and no download is
                    // running makes later appearances skip this whole block.
                    if(POSBillingStartPageViewModelObj.CustomerTransactionHistory.Count > 2 && !POSBillingStartPageViewModelObj.isCustomerTransactionsbeingDownloadedInDatabase)
                    {
                        POSBillingStartPageViewModelObj.isModalPopupToDisplayTransactionHistory = false;
                    }
                }


                // This runs whether or not the history block above ran.
                if (POSBillingStartPageViewModel.CompanyDefaultsValueForPos.CusNameOnPos)
                {
                    popUpLedgerStatement.IsVisible = false;
                    popupNewCustomerView.IsVisible = true;
                    POSBillingStartPageViewModelObj.NewCustomer = new TelmeVel.DataModels.LedgersViewModel();
                    POSBillingStartPageViewModelObj.IsCustomerLoyaltyAppInstalled = POSBillingStartPageViewModelObj.CheckIfApplicationIsInstalled("com.horizonerp.fieldsalesApp");
                }

            }
            catch(Exception ex)
            {
                // Any exception thrown synchronously in the block is shown to the user as an alert
                // instead of being rethrown.
                Application.Current.MainPage.DisplayAlert("Alert!", "ERROR OCCURED IN OnAPPEARING MAIN PAGE   " +  ex.Message, "OK");
            }
        }
    }
}
