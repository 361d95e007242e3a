/*
 * Builds the row template for billing history, where each row is a grid of seven equal-width
 * labels bound by property name to one GetItemBillingHistoryType item. The column order here fixes
 * where each value appears.
 */
using CyveZo;
using Xamarin.Essentials;
using Xamarin.Forms;
namespace TorroVan.Views
{
    public partial class BillItemSearchPage : ContentPage
    {
        private DataTemplate CreateBillingHistoryTemplate()
        {
            // The factory runs for each row, so every row gets its own grid and labels.
            return new DataTemplate(() =>
            {
                var grid = new Grid();
                // Star widths split the row evenly; the count matches the seven labels below.
                for (int column = 0; column < 7; column++)
                {
                    grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                }

                grid.Children.Add(CreateBoundLabel(nameof(GetItemBillingHistoryType.TrnDate)), 0, 0);
                grid.Children.Add(CreateBoundLabel(nameof(GetItemBillingHistoryType.MRP)), 1, 0);
                grid.Children.Add(CreateBoundLabel(nameof(GetItemBillingHistoryType.InputRate)), 2, 0);
                grid.Children.Add(CreateBoundLabel(nameof(GetItemBillingHistoryType.Qty)), 3, 0);
                grid.Children.Add(CreateBoundLabel(nameof(GetItemBillingHistoryType.FreeQty)), 4, 0);
                grid.Children.Add(CreateBoundLabel(nameof(GetItemBillingHistoryType.LineDiscountPercent)), 5, 0);
                grid.Children.Add(CreateBoundLabel(nameof(GetItemBillingHistoryType.Scheme)), 6, 0);

                return grid;
            });
        }

        private static Label CreateBoundLabel(string path)
        {
            var label = new Label();
            // The path resolves against each row's BindingContext, and nameof keeps it matched to
            // a real property.
            label.SetBinding(Label.TextProperty, new Binding(path));
            return label;
        }
    }
}
