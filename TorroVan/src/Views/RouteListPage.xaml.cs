/*
 * Displays a searchable list of routes, backed by a RouteListViewModel that the constructor
 * creates and sets as the binding context. When the page appears, it asks the view model to load
 * only if the device reports internet access. If there is no access, or loading throws, it shows a
 * message instead. Search text goes to the view model for filtering, and tapping a selected route
 * opens RouteCustomerList for that route's Id. Leaving by the back button also depends on
 * connectivity.
 */
using TorroVan.ViewModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RouteListPage : ContentPage
    {
        private RouteListViewModel _viewModel;
        private readonly IMessageService _messageService = DependencyService.Get<IMessageService>();

        public RouteListPage()
        {
            InitializeComponent();
            BindingContext = _viewModel = new RouteListViewModel();

        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            if(Connectivity.NetworkAccess == NetworkAccess.Internet)
                 {
                try
                {
                    await _viewModel.OnAppearing().ConfigureAwait(false);
                           
                  }

                  catch (Exception)
                  {
                 await _messageService.ShowAsync("Please Check Connectivity", "DormeFen");
                 }

              }
             else
             {
                 await _messageService.ShowAsync("No Connectivity", "DormeFen");

            }
        }


        protected override bool OnBackButtonPressed()
        {
               if(Connectivity.NetworkAccess == NetworkAccess.Internet)
             {
                 MainThread.BeginInvokeOnMainThread(async () =>
                {



             // This queued work runs on the main thread: the view model is disposed and the
             // binding context cleared before the page is popped.
             _viewModel.Dispose();

                BindingContext = null;
                await Navigation.PopAsync();
            });
            return base.OnBackButtonPressed();
               }
                else
                 {
                   _ = _messageService.ShowAsync("No Connectivity", "DormeFen");
                  // Returning true consumes the back press, so the page stays open while there is
                  // no internet access.
                  return true;
                 }
        }

        private void searchBar_TextChanged(object sender, TextChangedEventArgs e)
        {
            // A null search text becomes an empty string and outer spaces are trimmed, so "  north
            // " filters on "north".
            _viewModel.FilterItems((searchBar.Text ?? "").Trim());
        }


        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            try
            {
                // A tap that arrives with no selected item does nothing.
                if (RouteListView.SelectedItem != null)
                {

                    var indicator = new ActivityIndicator { IsRunning = true, Color = Color.Blue };
                    _viewModel.SelectedRoute = (CyveZo.GetInv_Name_Id_ListType)RouteListView.SelectedItem;
                    await Navigation.PushAsync(new RouteCustomerList(_viewModel.SelectedRoute.Id));
                    indicator.IsRunning = false;
                }
            }


            catch (Exception)
            {
                // Any exception from the cast or the navigation is reported as a connectivity
                // message.
                await _messageService.ShowAsync("Please Check Connectivity", "DormeFen");

            }

        }
    }
}
