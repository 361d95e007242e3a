using TelmeVel;
using CyveZo;  
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RptStockPage : ContentPage
    {
    }
}
