/*
 * Builds the data template for the sales report's filter list. Each item becomes a one-row grid
 * with its Name in a label and its IsSelected in a checkbox. Checkbox changes go back to the item
 * and also to the page's Filter_CheckedChanged handler.
 */
using TorroVan.ViewModels;
using CyveZo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace TorroVan.Views
{
    public partial class RptSalesPage : ContentPage
    {
        private DataTemplate CreateFilterItemTemplate()
        {
            // The factory lambda runs for each realized item, so every item gets its own grid and
            // controls.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    HorizontalOptions = LayoutOptions.Center,
                    ColumnSpacing = 1
                };
                // A headless grid lets Xamarin.Forms skip the grid's own native view.
                CompressedLayout.SetIsHeadless(grid, true);
                grid.RowDefinitions.Add(new RowDefinition { Height = 20 });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                // The name column takes the remaining width after the fixed 25-unit checkbox
                // column.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 25 });

                var nameLabel = new Label
                {
                    Margin = new Thickness(0),
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.MidnightBlue,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(nameLabel, 0);
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name", BindingMode.OneWay));
                grid.Children.Add(nameLabel);

                var selectionCheckBox = new CheckBox
                {
                    Margin = new Thickness(0),
                    Color = Color.Green,
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(selectionCheckBox, 1);
                // TwoWay writes user toggles back to the item's IsSelected.
                selectionCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelected", BindingMode.TwoWay));
                // The handler also runs when the binding itself changes IsChecked, for example
                // when an item loads with IsSelected true.
                selectionCheckBox.CheckedChanged += Filter_CheckedChanged;
                grid.Children.Add(selectionCheckBox);

                return grid;
            });
        }
		
    }
}
