using HorizonERP_CSharpClientSDK;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using static HorizonErpClassLibrary.CommonFunctions.XFControlFunctions;
using static TelmeVel.MobilityCommonHelper;
using static TorroVan.CommonFunc.XamarinControlHelper;
using CyveZo;

#region HorizonErp function imports
using static HorizonErpClassLibrary.BillingFunctions.BillingFunction;
using static HorizonErpClassLibrary.CommonFunctions.CommonFunction;
using static TelmeVel.MobilityOperationalDefinition;
using static HorizonErpClassLibrary.AppOperation.AppFunctions;
#endregion
namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderItemSearchPage : ContentPage
    {
    }
}
