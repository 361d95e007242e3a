using Xamarin.Forms;
using Xamarin.Forms.Xaml;

// Every page's XAML is compiled by XamlC, also those whose class carries no attribute of its own.
[assembly: XamlCompilation(XamlCompilationOptions.Compile)]

namespace TorroVan
{
    /// <summary>
    /// The app's shell after login: its flyout opens the pages that no other page opens.
    /// </summary>
    public partial class AppShell : Shell
    {
        public AppShell()
        {
            InitializeComponent();
        }
    }
}
