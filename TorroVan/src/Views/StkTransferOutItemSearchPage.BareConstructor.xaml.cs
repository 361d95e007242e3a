/*
 * Gives the item search page a parameterless constructor that builds its XAML-defined layout, with
 * the nullable-annotation warning silenced across the file.
 */
#pragma warning disable CS8669 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context.
using TorroVan.Helpers;
using TorroVan.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class StkTransferOutItemSearchPage : ContentPage
	{
		public StkTransferOutItemSearchPage()
		{
			// Must run first, since controls named in the compiled XAML stay null until it does.
			InitializeComponent();
		}
	}
}
#pragma warning restore CS8669 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context.
