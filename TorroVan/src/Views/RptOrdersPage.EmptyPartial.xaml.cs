#nullable disable
using Xamarin.Forms;

namespace TorroVan.Views
{
    public partial class RptOrdersPage : ContentPage
    {
    }
}
