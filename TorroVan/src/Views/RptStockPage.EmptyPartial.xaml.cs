using TelmeVel;
using CyveZo;  
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    public partial class RptStockPage : ContentPage
    {
    }
}
