/*
 * Builds in code the view for one list item: a white SwipeView holding a fixed-size grid of
 * caption and value label pairs, where each value binds one-way to a property of the item's
 * binding context. LoadDataTemplate lays out the grid and places each pair. CreateCaption and
 * CreateValue both use CreateLabel for cell placement and ApplyTextStyle for shared styling.
 */
using Xamarin.Forms;

namespace TorroVan.Views {

    public partial class BillItemSearchPage : ContentPage {

        private sealed partial class ap {

            /// <summary>
            /// Each call returns a new view tree, so every list item gets its own labels. The
            /// bindings resolve against the BindingContext that the list sets on the SwipeView,
            /// which the labels inherit.
            /// </summary>
            internal object LoadDataTemplate() {
                SwipeView swipeView = new SwipeView();
                swipeView.BackgroundColor = Color.White;

                Grid grid = new Grid();
                Grid.SetRow(grid, 2);
                grid.Margin = new Thickness(0, 0, 0, 0);
                grid.Padding = new Thickness(3, 0, 0, 0);
                grid.RowSpacing = 0;
                grid.ColumnSpacing = 0;

                // Row heights are fixed at 16, 16 and 30 units, 62 in all.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(16) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(16) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

                // Column widths are fixed and total 340 units (52+75+50+45+53+65), so they do not
                // scale with screen width.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(52) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(75) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(53) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(65) });

                // Each caption sits in an even column with its value in the next column. Row 0
                // holds only the bill date pair in columns 0 and 1, while rows 1 and 2 hold three
                // pairs each; for example, Qty has its caption at (1,2) and its value at (1,3).
                grid.Children.Add(CreateCaption("BillDate: ", 0, 0));
                grid.Children.Add(CreateValue("TrnDate", 0, 1));
                grid.Children.Add(CreateCaption("MRP:", 1, 0));
                grid.Children.Add(CreateValue("MRP", 1, 1));
                grid.Children.Add(CreateCaption("Rate:", 2, 0));
                grid.Children.Add(CreateValue("InputRate", 2, 1));
                grid.Children.Add(CreateCaption("Qty:", 1, 2));
                grid.Children.Add(CreateValue("Qty", 1, 3));
                grid.Children.Add(CreateCaption("FreeQty:", 2, 2));
                grid.Children.Add(CreateValue("FreeQty", 2, 3));
                grid.Children.Add(CreateCaption("Disc:", 1, 4));
                grid.Children.Add(CreateValue("LineDiscountPercent", 1, 5));
                grid.Children.Add(CreateCaption("Scheme:", 2, 4));
                grid.Children.Add(CreateValue("Scheme", 2, 5));

                swipeView.Content = grid;
                return swipeView;
            }

            private static Label CreateCaption(string text, int row, int column) {
                Label label = CreateLabel(row, column);
                label.Text = text;
                label.LineBreakMode = LineBreakMode.NoWrap;
                ApplyTextStyle(label);
                return label;
            }

            private static Label CreateValue(string path, int row, int column) {
                Label label = CreateLabel(row, column);
                // A one-way binding updates the label when the source property changes and never
                // writes back. A path that does not match a property leaves the text empty instead
                // of throwing.
                label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
                label.LineBreakMode = LineBreakMode.WordWrap;
                ApplyTextStyle(label);
                return label;
            }

            private static Label CreateLabel(int row, int column) {
                Label label = new Label();
                Grid.SetRow(label, row);
                Grid.SetColumn(label, column);
                label.HorizontalTextAlignment = TextAlignment.Start;
                return label;
            }

            private static void ApplyTextStyle(Label label) {
                // The style is looked up by key and reapplied if that resource changes. FontSize
                // and TextColor are set afterwards as local values, and those override the style's
                // setters.
                label.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
                label.FontSize = 13;
                label.TextColor = Color.MidnightBlue;
            }
        }
    }
}
