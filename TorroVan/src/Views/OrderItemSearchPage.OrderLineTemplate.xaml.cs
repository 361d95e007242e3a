/*
 * Builds in code the row template for order lines: a swipe view whose right swipe shows a Delete
 * item, over a grid of five bound labels. LoadDataTemplate puts these parts together, takes the
 * delete command and the double tap handler from root, and looks up the selected row colour
 * through FindResource. CreateItemLabel gives each cell its column, binding and font, and
 * CreateStockTrigger adds two StkFlg triggers that colour every label's text.
 */
namespace TorroVan.Views {
    using Xamarin.Forms;
    
    
    public partial class OrderItemSearchPage : Xamarin.Forms.ContentPage {
        
        private sealed partial class dw
        {
            internal object LoadDataTemplate()
            {
                var swipeView = new SwipeView { BackgroundColor = Color.White };

                var deleteItem = new SwipeItem { Text = "Delete", BackgroundColor = Color.Red };
                // The swipe item's own context is the row's item, so the command comes from the
                // binding context of the element named OrderItemSearch, found through root.
                deleteItem.SetBinding(MenuItem.CommandProperty, new Binding("BindingContext.DeleteCommand", source: root.FindByName<object>("OrderItemSearch")));
                // The path "." passes the row's item itself, so the delete command knows which
                // line to remove.
                deleteItem.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));
                var rightItems = new SwipeItems();
                rightItems.Add(deleteItem);
                swipeView.RightItems = rightItems;

                // The Normal state sets the background back to white; without it a row that is no
                // longer selected would keep the Selected colour.
                var commonStates = new VisualStateGroup { Name = "CommonStates" };
                var normalState = new VisualState { Name = "Normal" };
                normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
                commonStates.States.Add(normalState);
                var selectedState = new VisualState { Name = "Selected" };
                // The Yellow1 key is looked up through FindResource, so a page entry is used
                // before an application entry.
                selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("Yellow1") });
                commonStates.States.Add(selectedState);
                VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

                var grid = new Grid
                {
                    Margin = new Thickness(3, 0, 3, 0),
                    Padding = new Thickness(0, 0, 0, 0),
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };
                // The grid is not headless, so it keeps its own native view and the double tap
                // recognizer on the grid can fire.
                CompressedLayout.SetIsHeadless(grid, false);
                // The widths are fixed at 100, 40, 60, 60 and 60, 320 units in all, and follow the
                // column indexes 0 to 4 given to the labels below.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });

                // Two taps are needed, so a single tap is left for selecting the row.
                var doubleTap = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
                doubleTap.Tapped += root.SalesOrderItem_Tapped;
                grid.GestureRecognizers.Add(doubleTap);

                // Only the item name starts at the left and keeps the default font size; the four
                // numeric columns align to the end and use the Body size.
                grid.Children.Add(CreateItemLabel(0, "ItemName", TextAlignment.Start, false));
                grid.Children.Add(CreateItemLabel(1, "Qty", TextAlignment.End, true));
                grid.Children.Add(CreateItemLabel(2, "InputRate", TextAlignment.End, true));
                grid.Children.Add(CreateItemLabel(3, "TaxTot", TextAlignment.End, true));
                grid.Children.Add(CreateItemLabel(4, "LineTotal", TextAlignment.End, true));

                swipeView.Content = grid;
                return swipeView;
            }

            private object FindResource(string key)
            {
                // The page dictionary is checked first, so a page entry with the same key wins
                // over the application one.
                if (root.Resources != null && root.Resources.TryGetValue(key, out var value))
                    return value;
                return Application.Current.Resources[key];
            }

            private static Label CreateItemLabel(int column, string path, TextAlignment alignment, bool bodyFont)
            {
                var label = new Label
                {
                    Margin = new Thickness(0),
                    HorizontalTextAlignment = alignment
                };
                Grid.SetColumn(label, column);
                label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
                // This base colour applies when StkFlg matches neither trigger value.
                label.TextColor = Color.MidnightBlue;
                if (bodyFont)
                    label.FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label));
                // Both triggers compare the bound StkFlg with text: "True" turns the text red and
                // "False" turns it back to MidnightBlue.
                label.Triggers.Add(CreateStockTrigger("True", Color.Red));
                label.Triggers.Add(CreateStockTrigger("False", Color.MidnightBlue));
                return label;
            }

            private static DataTrigger CreateStockTrigger(string value, Color color)
            {
                // The trigger binds to StkFlg on the label's own context, which is the row's item,
                // so each line is coloured by its own value.
                var trigger = new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("StkFlg", BindingMode.OneWay),
                    Value = value
                };
                trigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = color });
                return trigger;
            }
        }
    }
}
