/*
 * Gates the page's appearance on network state: with internet access the view model's appearing
 * work runs, and either a thrown exception or no connection ends in a message from the message
 * service.
 */
using System;
using System.Threading.Tasks;
using TorroVan.ViewModels;
using CyveZo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class POSBillingStartPage : TabbedPage
	{

		#region Lifecycle Event Handlers
		protected override async void OnAppearing()
		{
			base.OnAppearing();

			// Only full internet access passes; limited or local-only access gets the
			// no-connectivity message.
			if (Xamarin.Essentials.Connectivity.NetworkAccess == Xamarin.Essentials.NetworkAccess.Internet)
			{
				try
				{
					await _viewModel.OnAppearing().ConfigureAwait(false);
				}
				catch (Exception)
				{
					await _messageService.ShowAsync("Please Check Connectivity", "Horizon ERP");
				}
			}
			else
				await _messageService.ShowAsync("No Connectivity", "Horizon ERP");
		}


		protected override async void OnDisappearing()
		{
			base.OnDisappearing();
		}
		#endregion
	}
}
