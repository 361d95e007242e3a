using System.Threading.Tasks;
using Xamarin.Forms;

namespace TorroVan
{
    /// <summary>
    /// Shows the app's messages as an alert on the current page; the yes/no form returns the
    /// choice.
    /// </summary>
    public class MessageService : IMessageService
    {
        public Task ShowAsync(string message, string Header = "Horizon ERP")
        {
            return Device.InvokeOnMainThreadAsync(() => Application.Current.MainPage.DisplayAlert(Header, message, "Ok"));
        }

        public Task<bool> ShowAsync(string message, bool YesNo, string Header = "Horizon ERP")
        {
            return Device.InvokeOnMainThreadAsync(() => Application.Current.MainPage.DisplayAlert(Header, message, "Yes", "No"));
        }
    }
}
