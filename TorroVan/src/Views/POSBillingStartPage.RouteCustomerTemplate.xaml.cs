/*
 * Builds the row template for a route customer list, in which each cell stacks the bound name,
 * total balance, last bill date and last receipt date of one item.
 */
using CyveZo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views {
	public partial class POSBillingStartPage : TabbedPage {

		private DataTemplate CreateRouteCustomerTemplate ()
		{
			// The factory runs once for each cell created, so every row gets its own labels, which
			// bind to that row's item.
			return new DataTemplate(() =>
			{
				Label nameLabel = new Label();
				nameLabel.SetBinding(Label.TextProperty , nameof(MobOnlineGetRouteCustomerListType.Name));
				Label balanceLabel = new Label();
				balanceLabel.SetBinding(Label.TextProperty , nameof(MobOnlineGetRouteCustomerListType.TotalBalance));
				Label lastBillDateLabel = new Label();
				lastBillDateLabel.SetBinding(Label.TextProperty , nameof(MobOnlineGetRouteCustomerListType.LastBillDate));
				Label lastReceiptDateLabel = new Label();
				lastReceiptDateLabel.SetBinding(Label.TextProperty , nameof(MobOnlineGetRouteCustomerListType.LastReceiptDate));
				// Labels appear top to bottom in the order added, since StackLayout defaults to
				// vertical.
				StackLayout layout = new StackLayout();
				layout.Children.Add(nameLabel);
				layout.Children.Add(balanceLabel);
				layout.Children.Add(lastBillDateLabel);
				layout.Children.Add(lastReceiptDateLabel);
				// ListView templates must yield a Cell, so the layout is wrapped in a ViewCell.
				return new ViewCell { View = layout };
			});
		}
	}
}
