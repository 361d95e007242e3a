/*
 * Builds in code the row template for the page's stock journal list. Each row is a swipe view
 * whose right-hand swipe item runs the page view model's DeleteCommand on the row's item, and it
 * wraps a five-column grid of labels. A Selected visual state tints the row with the Yellow1
 * resource, and a double-tap on the grid is handled by StockJournalItem_Tapped. Each label binds
 * one property of the row's item and has two data triggers that pick its text colour from StkFlg.
 */
using TelmeVel.DataModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    public partial class StkTransferOutItemSearchPage : ContentPage
    {
        private DataTemplate CreateStockJournalItemTemplate()
        {
            // The factory runs once for each realized row, so every row gets its own swipe view,
            // state group, gesture recognizer and labels.
            return new DataTemplate(() =>
            {
                var swipeView = new SwipeView { BackgroundColor = Color.White };

                // Swipe to the left reveals the delete action of the page's view model
                var deleteItem = new SwipeItem { Text = "Delete", BackgroundColor = Color.Red };
                // The row's binding context is the item, not the view model, so the command is
                // reached through the element named StkTransferOutItemSearch, which is looked up
                // each time a row is built.
                deleteItem.SetBinding(MenuItem.CommandProperty,
                    new Binding("BindingContext.DeleteCommand", source: FindByName("StkTransferOutItemSearch")));
                // The path "." passes the row's own item as the parameter, so the delete command
                // receives the line to remove.
                deleteItem.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));
                swipeView.RightItems = new SwipeItems { deleteItem };

                var commonStates = new VisualStateGroup { Name = "CommonStates" };
                var normalState = new VisualState { Name = "Normal" };
                normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
                commonStates.States.Add(normalState);
                var selectedState = new VisualState { Name = "Selected" };
                // Yellow1 is taken from the page resources when they hold it, otherwise from the
                // application resources, so it must exist in one of the two.
                selectedState.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = Resources.TryGetValue("Yellow1", out var selectedColor)
                        ? selectedColor
                        : Application.Current.Resources["Yellow1"]
                });
                commonStates.States.Add(selectedState);
                // The states are attached to the swipe view because it is the row's root element,
                // which is where the list sets the Normal and Selected states.
                VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

                // The fixed widths add up to 320 units (100 + 40 + 60 + 60 + 60), plus the 3-unit
                // margin on each side.
                var grid = new Grid
                {
                    Margin = new Thickness(3, 0, 3, 0),
                    Padding = new Thickness(0),
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = 100 },
                        new ColumnDefinition { Width = 40 },
                        new ColumnDefinition { Width = 60 },
                        new ColumnDefinition { Width = 60 },
                        new ColumnDefinition { Width = 60 }
                    }
                };
                // The grid keeps a native view of its own, so that it can take the double-tap
                // below; a headless grid could not take input of its own.
                CompressedLayout.SetIsHeadless(grid, false);

                var doubleTap = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
                doubleTap.Tapped += StockJournalItem_Tapped;
                grid.GestureRecognizers.Add(doubleTap);

                // Only the item name keeps the default font size; the four numeric and unit cells
                // use the platform's body size.
                grid.Children.Add(CreateItemCell(0, TextAlignment.Start, "ItemName", false));
                grid.Children.Add(CreateItemCell(1, TextAlignment.End, "Qty", true));
                grid.Children.Add(CreateItemCell(2, TextAlignment.End, "InputRate", true));
                grid.Children.Add(CreateItemCell(3, TextAlignment.End, "Unit", true));
                grid.Children.Add(CreateItemCell(4, TextAlignment.End, "LineTotal", true));

                swipeView.Content = grid;
                return swipeView;
            });
        }

        private static Label CreateItemCell(int column, TextAlignment alignment, string path, bool bodyFontSize)
        {
            var label = new Label
            {
                Margin = new Thickness(0),
                HorizontalTextAlignment = alignment,
                TextColor = Color.MidnightBlue
            };
            Grid.SetColumn(label, column);
            label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
            if (bodyFontSize)
                label.FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label));

            // Lines carrying the stock flag are shown in red
            label.Triggers.Add(CreateStockFlagTrigger("True", Color.Red));
            // The False trigger restores the default colour after a line's flag goes back from
            // True; for any other flag value the label keeps the MidnightBlue set when it was
            // created.
            label.Triggers.Add(CreateStockFlagTrigger("False", Color.MidnightBlue));
            return label;
        }

        private static DataTrigger CreateStockFlagTrigger(string flagValue, Color textColor)
        {
            var trigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("StkFlg", BindingMode.OneWay),
                Value = flagValue
            };
            trigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = textColor });
            return trigger;
        }
    }
}
