/*
 * Builds the collection report page from its compiled XAML and binds it to a view model passed in
 * by the caller.
 */
using TorroVan.Services;
using TorroVan.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RptCollectionPage : ContentPage
    {
        public RptCollectionPage(RptCollectionPageViewModel viewModel)
        {
			InitializeComponent();
			// Bindings declared in the page's XAML resolve against this view model.
			BindingContext = viewModel;
		}
    }
}
