/*
 * Builds the template for each row of the stock transfer-out item list. Each row is a swipe
 * container around a one-row grid that holds a name label and a checkbox. Bindings resolve against
 * each row's binding context: Name is read one way, and IsSelected is written back two way, so
 * ticking the box changes the bound item. Visual states recolour the row when it is selected.
 */
using System.Linq.Expressions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan.ViewModels;
using CyveZo;
using TelmeVel.DataModels;

namespace TorroVan.Views
{
    public partial class StkTransferOutItemSearchPage : ContentPage
    {
        private DataTemplate LoadDataTemplate()
        {
            // The factory lambda runs each time a row is created, so every row gets its own
            // controls instead of sharing one instance.
            return new DataTemplate(() =>
            {
                // Fixed column widths of 200 and 100 and a row height of 30 keep every row the
                // same size whatever the text length, so long names can be clipped.
                var stk_l_o_grid = new Grid()
                {
                    Margin = 0,
                    Padding = 0,
                    RowSpacing = 0,
                    RowDefinitions =
                        {
                            new RowDefinition() { Height = 30 },
                        },
                    ColumnDefinitions =
                        {
                            new ColumnDefinition() { Width = 200 },
                            new ColumnDefinition() { Width = 100 },
                        },
                };
                // Headless layout lets the grid skip its own native view, which works because the
                // grid sets no background or gestures itself.
                CompressedLayout.SetIsHeadless(stk_l_o_grid, true);

                var stk_l_o_nameLbl = new Label()
                {
                    FontSize = 18,
                    Margin = 0,
                    HorizontalTextAlignment=TextAlignment.Start,
                    TextColor=Color.MidnightBlue,
                };
                Grid.SetColumn(stk_l_o_nameLbl, 0);
                stk_l_o_nameLbl.SetBinding(Label.TextProperty,
                new Binding("Name", mode: BindingMode.OneWay)
                );

                stk_l_o_grid.Children.Add(stk_l_o_nameLbl);


                var stk_l_o_qty = new CheckBox
                {
                    Margin = 0,
                };
                Grid.SetColumn(stk_l_o_qty, 1);

                // Two-way binding sets IsSelected on the item when the box is ticked, and updates
                // the box when the item raises a change notification.
                stk_l_o_qty.SetBinding(CheckBox.IsCheckedProperty,
                new Binding("IsSelected", mode: BindingMode.TwoWay)
                );

                stk_l_o_grid.Children.Add(stk_l_o_qty);

                var swipeV = new SwipeView
                {
                    BackgroundColor = Color.White,
                    Content = stk_l_o_grid,
                };

                // The group name "CommonStates" and the state names "Normal" and "Selected" are
                // what Xamarin.Forms applies automatically when a row is selected or deselected.
                // The "Yellow1" resource is looked up when each row is built, so a missing key
                // throws at that point.
                VisualStateManager.GetVisualStateGroups(swipeV).Add(
                    new VisualStateGroup
                    {
                        Name = "CommonStates",
                        States =
                        {
                            new VisualState
                            {
                                Name = "Normal",
                                Setters =
                                {
                                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White }
                                }
                            },
                            new VisualState
                            {
                                Name = "Selected",
                                Setters =
                                {
                                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = Application.Current.Resources["Yellow1"] }
                                }
                            },
                        }
                    });

                // The SwipeView is the row's root, so the visual states recolour its background
                // rather than the grid's.
                return swipeV;
            }
            );
        }
    }
}
