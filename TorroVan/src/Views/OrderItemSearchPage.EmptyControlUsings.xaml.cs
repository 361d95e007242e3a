using TorroVan.ViewModels;
using TorroVan.Views.DataInputControl;
using TorroVan.Views.PopupContextView;
using TelmeVel.DataModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderItemSearchPage : ContentPage
    {
    }
}
