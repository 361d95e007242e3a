using CyveZo;

using Xamarin.Forms;

namespace TorroVan.Views
{
	public partial class RptStockPage : ContentPage
	{
		// selection flag of a selectable list item, bound both ways
		private static Binding CreateIsSelectedBinding ()
		{
			// nameof keeps the path in step if IsSelected is renamed; TwoWay pushes tick changes
			// back.
			return new Binding (nameof (GetInv_Name_Id_ListType_WithSelectionFlag_Extension.IsSelected), BindingMode.TwoWay);
		}
	}
}
