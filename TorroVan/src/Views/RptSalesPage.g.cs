#pragma warning disable 1591

#pragma warning disable 0169

namespace TorroVan.Views {
    /// <summary>
    /// RptSalesPage
    /// </summary>
    public partial class RptSalesPage : global::Xamarin.Forms.ContentPage {
        private sealed partial class SalesRowTemplate {
            internal object[] parentValues;
            internal object LoadDataTemplate() {
                var swipeView = new global::Xamarin.Forms.SwipeView();
                swipeView.BackgroundColor = global::Xamarin.Forms.Color.White;

                var commonStates = new global::Xamarin.Forms.VisualStateGroup { Name = "CommonStates" };
                commonStates.States.Add(new global::Xamarin.Forms.VisualState { Name = "Normal" });
                var selectedState = new global::Xamarin.Forms.VisualState { Name = "Selected" };
                selectedState.Setters.Add(new global::Xamarin.Forms.Setter {
                    Property = global::Xamarin.Forms.VisualElement.BackgroundColorProperty,
                    Value = FindResource("Yellow1")
                });
                commonStates.States.Add(selectedState);
                global::Xamarin.Forms.VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

                var outerGrid = new global::Xamarin.Forms.Grid { Padding = new global::Xamarin.Forms.Thickness(0d) };

                var cashTrigger = new global::Xamarin.Forms.DataTrigger(typeof(global::Xamarin.Forms.Grid)) {
                    Binding = new global::Xamarin.Forms.Binding("IsCash", global::Xamarin.Forms.BindingMode.TwoWay),
                    Value = "True"
                };
                cashTrigger.Setters.Add(new global::Xamarin.Forms.Setter {
                    Property = global::Xamarin.Forms.VisualElement.BackgroundColorProperty,
                    Value = FindResource("GreenLite2")
                });
                outerGrid.Triggers.Add(cashTrigger);

                var cashHighlightTrigger = new global::Xamarin.Forms.DataTrigger(typeof(global::Xamarin.Forms.Grid)) {
                    Binding = new global::Xamarin.Forms.Binding("IsCash", global::Xamarin.Forms.BindingMode.TwoWay),
                    Value = "True"
                };
                cashHighlightTrigger.Setters.Add(new global::Xamarin.Forms.Setter {
                    Property = global::Xamarin.Forms.VisualElement.BackgroundColorProperty,
                    Value = FindResource("GreenLite1")
                });
                outerGrid.Triggers.Add(cashHighlightTrigger);

                var rowGrid = new global::Xamarin.Forms.Grid { RowSpacing = 0d, ColumnSpacing = 0d };
                rowGrid.RowDefinitions.Add(new global::Xamarin.Forms.RowDefinition { Height = new global::Xamarin.Forms.GridLength(20) });
                rowGrid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new global::Xamarin.Forms.GridLength(70) });
                rowGrid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new global::Xamarin.Forms.GridLength(90) });
                rowGrid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new global::Xamarin.Forms.GridLength(100) });
                rowGrid.ColumnDefinitions.Add(new global::Xamarin.Forms.ColumnDefinition { Width = new global::Xamarin.Forms.GridLength(80) });

                rowGrid.Children.Add(CreateCell("VoucherNo", 0, global::Xamarin.Forms.TextAlignment.Start));
                rowGrid.Children.Add(CreateCell("BillDate", 1, global::Xamarin.Forms.TextAlignment.Start));
                rowGrid.Children.Add(CreateCell("LedgerName", 2, global::Xamarin.Forms.TextAlignment.Start));
                rowGrid.Children.Add(CreateCell("GrandTotal", 3, global::Xamarin.Forms.TextAlignment.End));

                outerGrid.Children.Add(rowGrid);
                swipeView.Content = outerGrid;
                return swipeView;
            }

            private static global::Xamarin.Forms.Label CreateCell(string path, int column, global::Xamarin.Forms.TextAlignment alignment) {
                var label = new global::Xamarin.Forms.Label();
                global::Xamarin.Forms.Grid.SetRow(label, 0);
                global::Xamarin.Forms.Grid.SetColumn(label, column);
                label.HorizontalTextAlignment = alignment;
                label.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding(path, global::Xamarin.Forms.BindingMode.TwoWay));
                label.LineBreakMode = global::Xamarin.Forms.LineBreakMode.NoWrap;
                label.SetDynamicResource(global::Xamarin.Forms.VisualElement.StyleProperty, "ListItemTextStyle");
                label.FontSize = global::Xamarin.Forms.Device.GetNamedSize(global::Xamarin.Forms.NamedSize.Body, typeof(global::Xamarin.Forms.Label));
                label.TextColor = global::Xamarin.Forms.Color.MidnightBlue;
                return label;
            }

            private object FindResource(string key) {
                if (parentValues != null) {
                    foreach (object parent in parentValues) {
                        if (parent is global::Xamarin.Forms.VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out object value))
                            return value;
                    }
                }
                if (global::Xamarin.Forms.Application.Current != null && global::Xamarin.Forms.Application.Current.Resources.TryGetValue(key, out object appValue))
                    return appValue;
                throw new global::System.Collections.Generic.KeyNotFoundException("StaticResource not found for key " + key);
            }
        }
    }
}
