/*
 * Builds the row template for the report's filter list. Each row is a one-row grid with a centered
 * label bound to the item's Name and a checkbox bound two-way to its IsSelected, and every
 * checkbox change is routed to Filter_CheckedChanged.
 */
using Xamarin.Forms;

namespace TorroVan.Views
{
    public partial class RptOutstandingPage : ContentPage
    {
        private DataTemplate CreateFilterItemTemplate()
        {
            // The factory runs once for each row the list creates, so every item gets its own
            // grid, label and checkbox.
            return new DataTemplate(() =>
            {
                var grid = new Grid
                {
                    HorizontalOptions = LayoutOptions.Center,
                    ColumnSpacing = 1
                };
                // Headless layout drops the grid from the native view tree to flatten rendering.
                CompressedLayout.SetIsHeadless(grid, true);
                grid.RowDefinitions.Add(new RowDefinition { Height = 20 });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                // The label column takes whatever width the fixed 25-unit checkbox column and the
                // 1-unit spacing leave; in a 200-wide row that is 174.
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
                nameLabel.SetBinding(Label.TextProperty, "Name", BindingMode.OneWay);
                grid.Children.Add(nameLabel);

                var selectedCheckBox = new CheckBox
                {
                    Margin = new Thickness(0),
                    Color = Color.Green,
                    HorizontalOptions = LayoutOptions.Center
                };
                Grid.SetColumn(selectedCheckBox, 1);
                // A tick is written back to the item's IsSelected, and the handler fires for
                // binding-driven changes as well as for taps.
                selectedCheckBox.SetBinding(CheckBox.IsCheckedProperty, "IsSelected", BindingMode.TwoWay);
                selectedCheckBox.CheckedChanged += Filter_CheckedChanged;
                grid.Children.Add(selectedCheckBox);

                return grid;
            });
        }
    }
}
