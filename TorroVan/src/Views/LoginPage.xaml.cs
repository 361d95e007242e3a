/*
 * Runs the sign-in screen. The switch or the sign-in button asks the view model for the database
 * list, and the answer decides the next step. With no list, the cloud login popup opens. Verifying
 * there opens the client access list, picking a license there opens the database list, and picking
 * a database loads its company information and lists. A single database is loaded at once, with no
 * popup. Handlers await with ConfigureAwait(false), so popup visibility is set through MainThread,
 * and failures show as messages from one shared message service.
 */
using TorroVan.ViewModels;
using System;
using System.Collections.Generic;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TelmeVel.GeneralClasses;
using System.Threading.Tasks;
using CyveZo;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoginPage : ContentPage
    {
        public LoginPage()
        {
            InitializeComponent();
            DatabaseListView.ItemTemplate = CreateDatabaseItemTemplate();
            // The same instance is kept in _viewModel so the handlers below can call it directly,
            // and OnDisappearing disposes it.
            BindingContext = _viewModel = new LoginViewModel();
            _viewModel.ToggleTemp = true;
        }

        LoginViewModel _viewModel;
        /// <summary>
        /// Resolved once, when the page is created, and used for every message box on this page.
        /// </summary>
        IMessageService _messageService = DependencyService.Get<IMessageService>();

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
            _viewModel.Dispose();
            // Clearing the binding context unbinds the controls, and the check at the top of
            // Switch_OnToggled ignores the off toggle this can raise.
            this.BindingContext = null;
        }

        private async void Login_Clicked_1(object sender, EventArgs e)
        {
            var activityIndicator = new ActivityIndicator
            {
                IsRunning = true,
                Color = Color.Blue
            };


            // ConfigureAwait(false) lets the rest of the handler run off the UI thread; only a
            // false result shows a message, and success shows nothing here.
            var userAuthenticate = await _viewModel.UserAuthenticate().ConfigureAwait(false);

            if (userAuthenticate == false)
            {
                activityIndicator.IsRunning = false;
                await _messageService.ShowAsync("Invalid Login, Please Try Again", "Horizon ERP");
            }

            activityIndicator.IsRunning = false;
        }

        private async void Login_Verify_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // Success swaps the cloud login popup for the client access list, which is the
                    // next step toward choosing a database.
                    bool isVerified = await _viewModel.CloudAuthRequest().ConfigureAwait(false);

                    if (isVerified == true)
                    {
                        // The await above used ConfigureAwait(false), so popup visibility is set
                        // back on the main thread.
                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            PopUpCloudLogin.IsVisible = false;
                            PopUpClientAccessList.IsVisible = true;
                        });
                    }
                    else
                    {
                        await _messageService.ShowAsync("Invalid Login, Please Try Again", "Horizon ERP");
                    }
                }
                catch (Exception p)
                {
                    // Any exception from the request, not only a network error, ends here with the
                    // same connectivity message.
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        private async void DatabaseSelector_Tapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    // With nothing selected, the tap does nothing and the database popup stays
                    // open.
                    if (DatabaseListView.SelectedItem != null)
                    {
                        CompanyList database = (CompanyList)DatabaseListView.SelectedItem;

                        // Company information for the chosen Id is loaded first, and the lists
                        // only after it completes.
                        await _viewModel.LoadCompanyInformation(database.Id).ConfigureAwait(false);
                        await _viewModel.LoadLists().ConfigureAwait(false);

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            PopUpDatabaseList.IsVisible = false;
                        });
                    }
                }
                catch (Exception x)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        private async void LicenseSelector_Tapped(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    if (UserAccessListView.SelectedItem != null)
                    {
                        ClientAccessLicenseInfo c_client = (ClientAccessLicenseInfo)UserAccessListView.SelectedItem;

                        // Only a true mapping moves on to the database list popup; false leaves
                        // the access list open and shows no message.
                        bool mapClient = await _viewModel.Map_Client_Click(c_client).ConfigureAwait(false);


                        if (mapClient == true)
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                PopUpClientAccessList.IsVisible = false;
                                PopUpDatabaseList.IsVisible = true;
                            });
                        }
                    }

                }
                catch (Exception p)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        private async void Switch_OnToggled(object sender, ToggledEventArgs e)
        {
            // Only switching on starts the check. The switch also goes off when the page drops its
            // binding on leaving, and the lead lists loaded below would then take the web handler
            // away from the company just logged in to.
            if (!e.Value) return;
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    try
                    {
                        // Unlike the same call in Sign_In_Clicked, this await keeps the captured
                        // context.
                        bool databaseCheck = await _viewModel.GetDatabaseList();

                        // False means no database list is available yet, so the lead lists are
                        // loaded and the cloud login popup starts the verify, license and database
                        // chain.
                        if (databaseCheck == false)
                        {
                            await _viewModel.LoadLMLists().ConfigureAwait(false);

                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                PopUpCloudLogin.IsVisible = true;
                            });
                            return;
                        }

                        // Exactly one database is loaded at once, followed by its lists, with no
                        // popup; a count of zero or of several falls through to the database
                        // picker.
                        if (_viewModel.DatabaseList.Count == 1)
                        {
                            await _viewModel.AutoLoadDatabase().ConfigureAwait(false);
                            await _viewModel.LoadLists().ConfigureAwait(false);
                            return;
                        }

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            PopUpDatabaseList.IsVisible = true;
                        });
                    }
                    catch (Exception x)
                    {
                        // The inner and outer handlers show the same message, so an exception from
                        // either level looks the same to the user.
                        await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                    }
                }
                catch (Exception p)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        private void ToolbarItem_Clicked(object sender, EventArgs e)
        {

        }

        private async void Sign_In_Clicked(object sender, EventArgs e)
        {
            if (Connectivity.NetworkAccess == NetworkAccess.Internet)
            {
                try
                {
                    try
                    {
                        // This makes the same decision as Switch_OnToggled, except that a false
                        // result opens the cloud login popup without loading the lead lists first.
                        bool databaseCheck = await _viewModel.GetDatabaseList().ConfigureAwait(false);

                        if (databaseCheck == false)
                        {
                            MainThread.BeginInvokeOnMainThread(() =>
                            {
                                PopUpCloudLogin.IsVisible = true;
                            });
                            return;
                        }

                        List<Task> taskList = new List<Task>();

                        if (_viewModel.DatabaseList.Count == 1)
                        {
                            // Both tasks start here and are awaited together, so AutoLoadDatabase
                            // and LoadLists run with no set order, unlike the switch path, which
                            // awaits them one after the other.
                            taskList.Add(_viewModel.AutoLoadDatabase());
                            taskList.Add(_viewModel.LoadLists());
                            await Task.WhenAll(taskList).ConfigureAwait(false);

                            return;
                        }

                        MainThread.BeginInvokeOnMainThread(() =>
                        {
                            PopUpDatabaseList.IsVisible = true;
                        });
                    }
                    catch (Exception x)
                    {
                        await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                    }
                }
                catch (Exception p)
                {
                    await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                }
            }
            else
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
            }
        }

        private async void Enquiry_Submit_Clicked(object sender, EventArgs e)
        {
            // There is no connectivity check here; a false result keeps the entered fields so the
            // user can submit them again.
            var saveEnquiry = await _viewModel.SaveNewEnquiry();

            if (saveEnquiry == false)
            {
                await _messageService.ShowAsync("Please try again", "Horizon ERP");
                return;
            }

            await _messageService.ShowAsync("Our sales team will get in touch with you shortly, thank you :)", "Horizon ERP");
            // The fields are cleared only after the confirmation message's task completes.
            _viewModel.EnquiryName = "";
            _viewModel.EnquiryEmailId = "";
            _viewModel.EnquiryPhoneNumber = "";
        }
    }
}
