/*
 * Builds the row layout for the route customer list: each row is a cell with four stacked labels
 * bound to a customer's name, total balance, last bill date and last receipt date.
 */
using CyveZo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    public partial class RouteCustomerList : ContentPage
    {
        private static DataTemplate CreateCustomerTemplate()
        {
            // The lambda runs each time a cell is created, so every row gets its own labels
            // instead of sharing one set.
            return new DataTemplate(() =>
            {
                var nameLabel = new Label();
                // nameof turns a renamed property into a compile error, but the binding still
                // resolves by name against each cell's BindingContext at runtime.
                nameLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetRouteCustomerListType.Name));

                var balanceLabel = new Label();
                balanceLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetRouteCustomerListType.TotalBalance));

                var lastBillDateLabel = new Label();
                lastBillDateLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetRouteCustomerListType.LastBillDate));

                var lastReceiptDateLabel = new Label();
                lastReceiptDateLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetRouteCustomerListType.LastReceiptDate));

                // The labels stack top to bottom in the order they are listed here.
                return new ViewCell
                {
                    View = new StackLayout
                    {
                        Children =
                        {
                            nameLabel,
                            balanceLabel,
                            lastBillDateLabel,
                            lastReceiptDateLabel
                        }
                    }
                };
            });
        }
    }
}
