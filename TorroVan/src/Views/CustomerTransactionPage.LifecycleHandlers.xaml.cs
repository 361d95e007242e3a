/*
 * Loads the view model when the page appears, but first checks for internet access; if offline, or
 * if loading throws, it shows a message and returns. The close handler disposes the view model,
 * clears the binding context and pops the page.
 */
using TorroVan.Constract;
using TorroVan.ViewModels;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerTransactionPage : TabbedPage
    {
        protected override async void OnAppearing()
        {
            base.OnAppearing();

            // Only full Internet access passes; limited, local or constrained access counts as
            // offline.
            if (Connectivity.NetworkAccess != NetworkAccess.Internet)
            {
                await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
                return;
            }
            try
            {
                await _viewModel.OnAppearing().ConfigureAwait(false);
            }
            catch(Exception ex)
            {
                await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
                return;
            }
        }

        protected override async void OnDisappearing()
        {
            base.OnDisappearing();
        }

        private async void On_Close_Clicked(object sender, EventArgs e)
        {
            _viewModel.Dispose();
            // Detaching the context after Dispose keeps bindings from reading the disposed view
            // model.
            BindingContext = null;
            await Navigation.PopAsync();
        }
    }
}
