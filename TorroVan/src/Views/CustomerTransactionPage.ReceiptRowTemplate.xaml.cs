/*
 * Builds one receipt row in code and returns it as the root of a new SwipeView → StackLayout →
 * Grid tree. Colours come from the page's resources, falling back to the application's, and are
 * resolved once at build time. Four labels show VchNo, RcptDate, RecAmt and ChequeDate, and a
 * checkbox edits IsCash on the bound item. A double tap on the row goes to the page's
 * TapGestureReceiptList_Tapped handler.
 */
namespace TorroVan.Views {
    using System.IO.Compression;
    using System.Runtime.CompilerServices;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    using Xamarin.Forms.Internals;
    
    
    public partial class CustomerTransactionPage : global::Xamarin.Forms.TabbedPage {
        private sealed partial class cb {
            internal object LoadDataTemplate() {
                // Checks the page dictionary first so page keys override application keys; a key
                // found in neither makes the application indexer throw.
                object LookupResource(string key) {
                    if (root.Resources.TryGetValue(key, out object value))
                        return value;
                    return Application.Current.Resources[key];
                }

                // Every cell sits in the grid's single 30-unit row. NoWrap keeps text on one line
                // inside its fixed-width column.
                Label CreateCell(int column, TextAlignment alignment, string path) {
                    var label = new Label();
                    Grid.SetRow(label, 0);
                    Grid.SetColumn(label, column);
                    label.VerticalOptions = LayoutOptions.Center;
                    label.HorizontalTextAlignment = alignment;
                    label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
                    label.LineBreakMode = LineBreakMode.NoWrap;
                    // The style is applied as a dynamic resource, but FontSize and TextColor are
                    // set as local values below, and local values take precedence over style
                    // setters.
                    label.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
                    label.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
                    label.TextColor = Color.MidnightBlue;
                    return label;
                }

                var swipeView = new SwipeView();
                swipeView.BackgroundColor = Color.White;

                // Normal has no setters, so returning to it removes the Selected background.
                var visualStateGroup = new VisualStateGroup { Name = "CommonStates" };
                var normalState = new VisualState { Name = "Normal" };
                visualStateGroup.States.Add(normalState);
                var selectedState = new VisualState { Name = "Selected" };
                selectedState.Setters.Add(new Setter {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = LookupResource("Yellow1")
                });
                visualStateGroup.States.Add(selectedState);
                VisualStateManager.GetVisualStateGroups(swipeView).Add(visualStateGroup);

                var stackLayout = new StackLayout();
                stackLayout.Padding = new Thickness(0);

                // Tints the row container when the bound IsCash value matches "True".
                var cashTrigger = new DataTrigger(typeof(StackLayout)) {
                    Binding = new Binding("IsCash", BindingMode.OneWay),
                    Value = "True"
                };
                cashTrigger.Setters.Add(new Setter {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = LookupResource("GreenLite2")
                });
                stackLayout.Triggers.Add(cashTrigger);

                var cashTrigger_ = new DataTrigger(typeof(StackLayout)) {
                    Binding = new Binding("IsCash", BindingMode.OneWay),
                    Value = "True"
                };
                cashTrigger_.Setters.Add(new Setter {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = LookupResource("GreenLite1")
                });
                stackLayout.Triggers.Add(cashTrigger_);

                var grid = new Grid();
                grid.RowSpacing = 0;
                grid.ColumnSpacing = 0;
                // The five fixed columns total 65 + 70 + 65 + 70 + 65 = 335 units, whatever the
                // screen width.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(65) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(65) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(65) });

                var tapGestureRecognizer = new TapGestureRecognizer();
                // Single taps do not raise the handler; only a double tap does.
                tapGestureRecognizer.NumberOfTapsRequired = 2;
                tapGestureRecognizer.Tapped += root.TapGestureReceiptList_Tapped;
                grid.GestureRecognizers.Add(tapGestureRecognizer);

                grid.Children.Add(CreateCell(0, TextAlignment.Start, "VchNo"));
                grid.Children.Add(CreateCell(1, TextAlignment.Start, "RcptDate"));
                grid.Children.Add(CreateCell(2, TextAlignment.End, "RecAmt"));

                var checkBox = new CheckBox();
                Grid.SetRow(checkBox, 0);
                Grid.SetColumn(checkBox, 3);
                checkBox.VerticalOptions = LayoutOptions.Center;
                checkBox.Margin = new Thickness(5);
                // Two-way, so ticking the box writes IsCash back to the item, and that same
                // property drives the background triggers above.
                checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsCash", BindingMode.TwoWay));
                grid.Children.Add(checkBox);

                grid.Children.Add(CreateCell(4, TextAlignment.End, "ChequeDate"));

                stackLayout.Children.Add(grid);
                swipeView.Content = stackLayout;
                // Each call builds a fresh tree, so rows share no controls.
                return swipeView;
            }
        }
    }
}
