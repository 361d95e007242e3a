/*
 * Builds in code the visual for one billing-history row: a fixed-size grid of caption labels and
 * labels bound to fields of the row's binding context, wrapped in a white SwipeView.
 * LoadDataTemplate lays out the grid and places each caption beside its value. The caption and
 * value helpers both go through CreateLabel, so every label shares one style, font size and
 * colour. Captions differ only in fixed text and no wrapping; values differ in a one-way binding
 * and word wrapping.
 */
using TorroVan.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    public partial class OrderItemSearchPage : ContentPage
    {


        private sealed partial class BillingHistoryTemplate
        {
            /// <summary>
            /// Each call builds a new tree, so every item that uses this template gets its own
            /// labels.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var grid = new Grid
                {
                    Margin = new Thickness(0, 0, 0, 0),
                    Padding = new Thickness(3, 0, 0, 0),
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };
                Grid.SetRow(grid, 2);

                // Row heights total 62 units; the 30-unit third row gives word-wrapped values more
                // room than the 16-unit rows.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(16) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(16) });
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });

                // Columns pair up as caption and value, (0,1), (2,3) and (4,5), for a total width
                // of 340 units.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(52) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(75) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(53) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(65) });

                // Arguments are text or path, then row, then column, so "Qty:" sits at (1,2) with
                // its value at (1,3); row 0 holds only the bill date, leaving columns 2 to 5
                // empty.
                grid.Children.Add(CreateCaptionLabel("BillDate: ", 0, 0));
                grid.Children.Add(CreateValueLabel("TrnDate", 0, 1));
                grid.Children.Add(CreateCaptionLabel("MRP:", 1, 0));
                grid.Children.Add(CreateValueLabel("MRP", 1, 1));
                grid.Children.Add(CreateCaptionLabel("Rate:", 2, 0));
                grid.Children.Add(CreateValueLabel("InputRate", 2, 1));
                grid.Children.Add(CreateCaptionLabel("Qty:", 1, 2));
                grid.Children.Add(CreateValueLabel("Qty", 1, 3));
                grid.Children.Add(CreateCaptionLabel("FreeQty:", 2, 2));
                grid.Children.Add(CreateValueLabel("FreeQty", 2, 3));
                grid.Children.Add(CreateCaptionLabel("Disc:", 1, 4));
                grid.Children.Add(CreateValueLabel("LineDiscountPercent", 1, 5));
                grid.Children.Add(CreateCaptionLabel("Scheme:", 2, 4));
                grid.Children.Add(CreateValueLabel("Scheme", 2, 5));

                var swipeView = new SwipeView
                {
                    BackgroundColor = Color.White,
                    Content = grid
                };
                return swipeView;
            }

            private static Label CreateCaptionLabel(string text, int row, int column)
            {
                // With NoWrap, a caption wider than its column is clipped instead of taking a
                // second line.
                var label = CreateLabel(row, column, LineBreakMode.NoWrap);
                label.Text = text;
                return label;
            }

            private static Label CreateValueLabel(string path, int row, int column)
            {
                var label = CreateLabel(row, column, LineBreakMode.WordWrap);
                // With OneWay, source changes update the label and nothing is written back.
                label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
                return label;
            }

            private static Label CreateLabel(int row, int column, LineBreakMode lineBreakMode)
            {
                var label = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Start,
                    LineBreakMode = lineBreakMode
                };
                Grid.SetRow(label, row);
                Grid.SetColumn(label, column);
                // FontSize and TextColor set locally override the style's setters for those
                // properties, while the dynamic style still follows later resource changes.
                label.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
                label.FontSize = 13;
                label.TextColor = Color.MidnightBlue;
                return label;
            }
        }
    }
}
