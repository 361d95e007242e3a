/*
 * Builds the row template for the stock report's filter list, with each row showing an item's name
 * next to a checkbox. The checkbox keeps the item's selection in sync and also notifies the page's
 * Filter_CheckedChanged handler.
 */
using TorroVan.ViewModels;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    public partial class RptStockPage : ContentPage
    {
        private DataTemplate CreateFilterItemTemplate()
        {
            // The factory runs once for each row created, so every row gets its own grid, label,
            // checkbox and handler subscription.
            return new DataTemplate(() =>
            {
                Grid grid = new Grid
                {
                    HorizontalOptions = LayoutOptions.Center,
                    ColumnSpacing = 1
                };
                // Headless layout skips a native view for the grid, which holds nothing but its
                // two children.
                CompressedLayout.SetIsHeadless(grid, true);
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                // The checkbox gets a fixed 25-unit column, and the star column gives the name all
                // remaining width.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25) });

                Label nameLabel = new Label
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

                CheckBox selectionCheckBox = new CheckBox
                {
                    Margin = new Thickness(0),
                    Color = Color.Green,
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(selectionCheckBox, 1);
                // TwoWay writes each tick back to the item's IsSelected, so the page reads
                // selections from the items.
                selectionCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelected", BindingMode.TwoWay));
                // CheckedChanged also fires when the binding sets the box from the item, not only
                // when the user taps it.
                selectionCheckBox.CheckedChanged += Filter_CheckedChanged;
                grid.Children.Add(selectionCheckBox);

                return grid;
            });
        }
    }
}
