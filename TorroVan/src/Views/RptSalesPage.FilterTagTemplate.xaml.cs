/*
 * Builds the row template for a selectable list: each item shows its Name beside a checkbox bound
 * to its IsSelected flag. The grid holding both controls is wrapped in a SwipeView, which is the
 * template's root element and carries visual states that switch the background between white and
 * the "Yellow1" resource colour.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;
using CyveZo;

namespace TorroVan.Views
{
    public partial class RptSalesPage : ContentPage
    {
        /// <summary>
        /// The factory lambda runs each time the list needs a new row view, so every row gets its
        /// own controls, and its bindings resolve against that row's item.
        /// </summary>
        DataTemplate CreateItemDataTemplate()
        {
            return new DataTemplate(() =>
            {
                Grid gdMain = new Grid
                {
                    Margin = new Thickness(0, 0, 0, 0),
                    Padding = new Thickness(0, 0, 0, 0),
                    RowSpacing = 0,
                    RowDefinitions =
                    {
                        new RowDefinition {Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("30")},

                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition {Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("200")},
                        new ColumnDefinition {Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("100")},

                    }
                };

                Label label = new Label
                {
                    Margin = new Thickness(0, 0, 0, 0),
                    HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start"),
                };
                // One-way binding means changes to the item's Name update the label, but the label
                // never writes back.
                label.SetBinding(Label.TextProperty, new Binding("Name", BindingMode.OneWay));
                label.TextColor = Color.MidnightBlue;
                label.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("18");
                gdMain.Children.Add(label);
                Grid.SetColumn(label, 0);


                CheckBox checkbox = new CheckBox
                {
                    Margin = new Thickness(0, 0, 0, 0),
                };
                // Two-way binding means a tap on the box writes IsSelected back to the item, and
                // item changes update the box.
                checkbox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelected", BindingMode.TwoWay));
                gdMain.Children.Add(checkbox);
                Grid.SetColumn(checkbox, 1);

                object selectedColor;
                // Page resources are checked before application resources. If neither defines
                // "Yellow1", selectedColor is left null and the Selected setter gets that value.
                if (!this.Resources.TryGetValue("Yellow1", out selectedColor))
                {
                    Application.Current.Resources.TryGetValue("Yellow1", out selectedColor);
                }

                SwipeView swpView = new SwipeView();
                swpView.BackgroundColor = Color.White;
                // "Selected" is the state a CollectionView applies to a selected item's root
                // element, and "Normal" restores white when the item is deselected.
                VisualStateManager.GetVisualStateGroups(swpView).Add(new VisualStateGroup
                {
                    Name = "CommonStates",
                    States =
                    {
                        new VisualState
                        {
                            Name = "Normal",
                            Setters =
                            {
                                new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White },
                            }
                        },
                        new VisualState
                        {
                            Name = "Selected",
                            Setters =
                            {
                                new Setter { Property = VisualElement.BackgroundColorProperty, Value = selectedColor },
                            }
                        },
                    }
                });
                // No swipe items are added, so the SwipeView serves only as the root that holds
                // the background and the visual states.
                swpView.Content = gdMain;

                return swpView;
            });
        }
    }
}
