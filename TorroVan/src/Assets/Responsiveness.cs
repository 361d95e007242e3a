/*
 * Loads this class's XAML at runtime, as compiled XAML is skipped.
 */
using Xamarin.Forms.Xaml;

namespace TorroVan.Assets {
    [XamlCompilation(XamlCompilationOptions.Skip)]
    public partial class Responsiveness
    {
        public void InitializeComponent()
        {
            Extensions.LoadFromXaml(this, typeof(Responsiveness));
        }
    }
}
