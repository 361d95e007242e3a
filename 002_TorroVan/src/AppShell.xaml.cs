using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan
{
    /// <summary>
    /// The app's shell after login: its flyout opens the pages that no other page opens.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();
        }
    }
}
