/*
 * Builds the row template for a list of filter choices, where each row is a two-column grid
 * holding the item's Name in a centred label and a checkbox bound two-way to its IsSelected. Every
 * row made from the template also hooks its checkbox to the page's Filter_CheckedChanged handler.
 */
using TorroVan.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.AndroidSpecific;

namespace TorroVan.Views
{
    public partial class BillItemSearchPage : ContentPage
    {
        private DataTemplate CreateFilterItemTemplate()
        {
            // The factory runs once for each row the template creates, so each row gets its own
            // grid, label and checkbox.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    HorizontalOptions = LayoutOptions.Center,
                    ColumnSpacing = 1,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = 20 }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = 25 }
                    }
                };
                // A headless grid is left out of the native view tree, which saves one renderer
                // level per row.
                CompressedLayout.SetIsHeadless(grid, true);

                var nameLabel = new Label
                {
                    Margin = new Thickness(0),
                    HorizontalTextAlignment = TextAlignment.Center,
                    TextColor = Color.MidnightBlue,
                    FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                    HorizontalOptions = LayoutOptions.Center
                };
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name", BindingMode.OneWay));
                Grid.SetColumn(nameLabel, 0);
                grid.Children.Add(nameLabel);

                var selectionCheckBox = new CheckBox
                {
                    Margin = new Thickness(0),
                    Color = Color.Green,
                    HorizontalOptions = LayoutOptions.Center
                };
                // TwoWay writes ticks back to the item's IsSelected. The binding also sets
                // IsChecked when a row gets its item, so the handler below can fire for values
                // coming from the item as well as for taps.
                selectionCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelected", BindingMode.TwoWay));
                selectionCheckBox.CheckedChanged += Filter_CheckedChanged;
                Grid.SetColumn(selectionCheckBox, 1);
                grid.Children.Add(selectionCheckBox);

                return grid;
            });
        }
    }
}
