/*
 * Builds in code the row template for the filter list on the order item search page. Each row is a
 * two-column grid that pairs an item's Name label with a check box. The check box is two-way bound
 * to IsSelected and also wired to the page's Filter_CheckedChanged handler.
 */
using TorroVan.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    public partial class OrderItemSearchPage : ContentPage
    {
        private DataTemplate CreateFilterItemTemplate()
        {
            // The factory runs for each row the list creates, so every row gets its own grid,
            // label and check box.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    HorizontalOptions = LayoutOptions.Center,
                    ColumnSpacing = 1
                };
                // A headless grid adds no native view of its own, so it cannot carry a background
                // color or gesture recognizers.
                CompressedLayout.SetIsHeadless(grid, true);
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                // The star column takes all width left after the fixed 25-unit check box column.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25) });

                var nameLabel = new Label
                {
                    Margin = new Thickness(0),
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.MidnightBlue,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    HorizontalOptions = LayoutOptions.Center
                };
                nameLabel.SetBinding(Label.TextProperty, "Name", BindingMode.OneWay);
                Grid.SetColumn(nameLabel, 0);
                grid.Children.Add(nameLabel);

                var selectionCheckBox = new CheckBox
                {
                    Margin = new Thickness(0),
                    Color = Color.Green,
                    HorizontalOptions = LayoutOptions.Center
                };
                // TwoWay writes each tick back to the row's IsSelected, keeping the bound item in
                // step with the box.
                selectionCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsSelected", BindingMode.TwoWay);
                // Each template instance subscribes the same page handler, so it receives changes
                // from every row.
                selectionCheckBox.CheckedChanged += Filter_CheckedChanged;
                Grid.SetColumn(selectionCheckBox, 1);
                grid.Children.Add(selectionCheckBox);

                return grid;
            });
        }
    }
}
