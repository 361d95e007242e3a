/*
 * Builds the row layout for the stock-transfer item search list in code and installs it as the
 * item template of `listView`. Each row is a `SwipeView` around a two-row grid. The top row shows
 * the item name. The bottom row holds the stock/MRP/price figures above an entry strip with the
 * added quantity, a unit picker and a quantity stepper. Every control binds to properties of the
 * row's item, and colour triggers react to `InCurrentStkTransfer` and `InSufficientStockFlg`.
 * Double-tap, stepper and picker events go to handlers on this partial class, and the swipe action
 * calls the page view model's `SubtractItemQty` command.
 */
using Xamarin.Forms;
using TorroVan.ViewModels;
using CyveZo;
using Xamarin.Essentials;
using Newtonsoft.Json;
using TorroVan;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    public partial class StkTransferOutItemSearchPage : ContentPage
    {
        /// <summary>
        /// The constructor builds the template and does nothing else; the controls inside it only
        /// receive data once the list assigns an item as the row's `BindingContext`.
        /// </summary>
        public StkTransferOutItemSearchPage()
        {
            // Must run first: `listView` and the element looked up by `FindByName` are created by
            // loading the XAML, and before that they are null.
            InitializeComponent();

            // The factory lambda runs once per realized cell, so every control, trigger and event
            // subscription is created fresh for each row. The lambda captures `this`, which lets
            // it reach the page's handlers and named elements.
            var stkListTemplate = new DataTemplate(() =>
            {
                // Root layout of a row: a 20-unit name row above a 55-unit detail row, which is
                // exactly the 20 + 35 rows of `grid_detail`.
                var grid_main = new Grid() { RowSpacing = 0, ColumnSpacing = 0, Padding = new Thickness(0) };
                // Marks the grid for Xamarin.Forms layout compression, so it need not get its own
                // native container.
                CompressedLayout.SetIsHeadless(grid_main, true);
                // Converting the string "20" yields an absolute `GridLength` of 20 units, the same
                // as `new GridLength(20)`.
                grid_main.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("20") });
                grid_main.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("55") });

                // While the row's `InCurrentStkTransfer` matches "True", the whole row gets the
                // `GreenLite2` background. When the condition stops matching, the setter is
                // undone. The resource is read through the `ResourceDictionary` indexer once per
                // template build, so a missing key throws a `KeyNotFoundException` there.
                grid_main.Triggers.Add(new DataTrigger(typeof(Grid))
                {
                    Value = "True",
                    Binding = new Binding("InCurrentStkTransfer") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Grid.BackgroundColorProperty,
                                     Value = Application.Current.Resources["GreenLite2"]}
                    }
                });
                // Only a double tap raises the handler; a single tap does nothing here. The sender
                // is this grid, whose `BindingContext` is the row's item.
                var footertap = new TapGestureRecognizer();
                footertap.NumberOfTapsRequired = 2;
                footertap.Tapped += TapGestureRecognizer_Tapped;
                grid_main.GestureRecognizers.Add(footertap);

                // Item name label in row 0. `NoWrap` keeps long names on one line, so they stay
                // inside the fixed 20-unit row.
                var lbl2 = new Label();
                lbl2.SetValue(Grid.RowProperty, 0);
                // The style is a dynamic resource, so it follows later changes to
                // `ListItemTextStyle`. The font size, bold attribute and colour set below are
                // local values and take precedence over the style's setters.
                lbl2.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
                // The named size "Body" is converted to the platform's font size for that name.
                lbl2.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Body");
                lbl2.FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString("Bold");
                lbl2.TextColor = Color.MidnightBlue;
                lbl2.SetBinding(Label.TextProperty, new Binding("ItemName") { Mode = BindingMode.OneWay });
                lbl2.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);
                grid_main.Children.Add(lbl2, 0, 0);

                // Detail area: a 20-unit row for the stock/MRP/price figures and a 35-unit row for
                // the quantity entry strip.
                var grid_detail = new Grid() { RowSpacing = 0, Padding = new Thickness(0), Margin = new Thickness(0) };
                CompressedLayout.SetIsHeadless(grid_detail, true);
                grid_detail.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("20") });
                grid_detail.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("35") });

                // Figures strip with six columns alternating caption (45) and value (50): Stock,
                // MRP, Price, 285 units in total.
                var grid = new Grid() { RowSpacing = 0, Padding = new Thickness(0), Margin = new Thickness(0) };
                CompressedLayout.SetIsHeadless(grid, true);
                grid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("20") });

                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("45") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("50") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("45") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("50") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("45") });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("50") });

                // "Stock :" caption in column 0.
                var lbl2QtyCap = new Label();
                lbl2QtyCap.SetValue(Grid.RowProperty, 0);
                lbl2QtyCap.SetValue(Grid.ColumnProperty, 0);
                lbl2QtyCap.SetValue(Label.HorizontalTextAlignmentProperty, (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start"));
                lbl2QtyCap.Text = "Stock :";
                lbl2QtyCap.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);
                lbl2QtyCap.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
                lbl2QtyCap.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Small");
                lbl2QtyCap.TextColor = Color.MidnightBlue;
                // This pair of triggers forms the pattern repeated on every figure label. While
                // `InSufficientStockFlg` matches "True" the text turns red, and while it matches
                // "False" it is MidnightBlue. Any other value, such as null, leaves the local
                // MidnightBlue in place.
                lbl2QtyCap.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "True",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.Red}
                    }
                });
                lbl2QtyCap.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "False",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.MidnightBlue}
                    }
                });
                // `Children.Add(view, left, top)` takes the column first, then the row. It also
                // sets the attached `Grid.Column`/`Grid.Row` values assigned above; for example,
                // `(lbl2Qty, 1, 0)` places that label in column 1, row 0.
                grid.Children.Add(lbl2QtyCap, 0, 0);

                // Stock value in column 1, right-aligned against its caption.
                var lbl2Qty = new Label();
                lbl2Qty.SetValue(Grid.RowProperty, 0);
                lbl2Qty.SetValue(Grid.ColumnProperty, 1);
                lbl2Qty.SetValue(Label.HorizontalTextAlignmentProperty, (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("End"));
                // `StockBalance` is shown OneWay with no converter or string format, so its
                // default text form appears.
                lbl2Qty.SetBinding(Label.TextProperty, new Binding("StockBalance") { Mode = BindingMode.OneWay });
                lbl2Qty.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);
                lbl2Qty.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
                lbl2Qty.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Small");
                lbl2Qty.TextColor = Color.MidnightBlue;
                lbl2Qty.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "True",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.Red}
                    }
                });
                lbl2Qty.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "False",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.MidnightBlue}
                    }
                });

                grid.Children.Add(lbl2Qty, 1, 0);


                // "MRP :" caption in column 2, coloured by the same stock-flag triggers.
                var lbl2MrpCap = new Label();
                lbl2MrpCap.SetValue(Grid.RowProperty, 0);
                lbl2MrpCap.SetValue(Grid.ColumnProperty, 2);
                lbl2MrpCap.SetValue(Label.HorizontalTextAlignmentProperty, (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start"));
                lbl2MrpCap.Text = "MRP :";
                lbl2MrpCap.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);

                lbl2MrpCap.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
                lbl2MrpCap.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Small");
                lbl2MrpCap.TextColor = Color.MidnightBlue;
                lbl2MrpCap.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "True",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.Red}
                    }
                });
                lbl2MrpCap.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "False",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.MidnightBlue}
                    }
                });
                grid.Children.Add(lbl2MrpCap, 2, 0);

                // MRP value in column 3, taken from `Mrp`.
                var lbl2Mrp = new Label();
                lbl2Mrp.SetValue(Grid.RowProperty, 0);
                lbl2Mrp.SetValue(Grid.ColumnProperty, 3);
                lbl2Mrp.SetValue(Label.HorizontalTextAlignmentProperty, (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("End"));
                // OneWay: the label only reflects `Mrp` and never writes back.
                lbl2Mrp.SetBinding(Label.TextProperty, new Binding("Mrp") { Mode = BindingMode.OneWay });
                lbl2Mrp.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);
                lbl2Mrp.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
                lbl2Mrp.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Small");
                lbl2Mrp.TextColor = Color.MidnightBlue;
                lbl2Mrp.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "True",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.Red}
                    }
                });
                lbl2Mrp.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "False",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.MidnightBlue}
                    }
                });
                grid.Children.Add(lbl2Mrp, 3, 0);



                // "Price :" caption in column 4.
                var lbl2RateCap = new Label();
                lbl2RateCap.SetValue(Grid.RowProperty, 0);
                lbl2RateCap.SetValue(Grid.ColumnProperty, 4);
                lbl2RateCap.SetValue(Label.HorizontalTextAlignmentProperty, (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start"));
                lbl2RateCap.Text = "Price :";
                lbl2RateCap.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);

                lbl2RateCap.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
                lbl2RateCap.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Small");
                lbl2RateCap.TextColor = Color.MidnightBlue;
                lbl2RateCap.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "True",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.Red}
                    }
                });
                lbl2RateCap.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "False",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.MidnightBlue}
                    }
                });
                grid.Children.Add(lbl2RateCap, 4, 0);

                // Price value in column 5, bound to `SelRate`.
                var lbl2Rate = new Label();
                lbl2Rate.SetValue(Grid.RowProperty, 0);
                lbl2Rate.SetValue(Grid.ColumnProperty, 5);
                lbl2Rate.SetValue(Label.HorizontalTextAlignmentProperty, (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("End"));
                lbl2Rate.SetBinding(Label.TextProperty, new Binding("SelRate") { Mode = BindingMode.OneWay });
                lbl2Rate.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);
                lbl2Rate.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
                lbl2Rate.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Small");
                lbl2Rate.TextColor = Color.MidnightBlue;
                lbl2Rate.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "True",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.Red}
                    }
                });
                lbl2Rate.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "False",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.MidnightBlue}
                    }
                });
                grid.Children.Add(lbl2Rate, 5, 0);

                // The figures strip fills row 0 of the detail area.
                grid_detail.Children.Add(grid, 0, 0);

                // Entry strip, one 35-unit row: "Added :" caption (45), added quantity (50), unit
                // picker (50) and stepper (180), 325 units in total.
                var grid_extid = new Grid() { RowSpacing = 0, Padding = new Thickness(0), Margin = new Thickness(0) };
                CompressedLayout.SetIsHeadless(grid_extid, true);
                grid_extid.RowDefinitions.Add(new RowDefinition { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("35") });

                grid_extid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("45") });
                grid_extid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("50") });
                grid_extid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("50") });
                grid_extid.ColumnDefinitions.Add(new ColumnDefinition { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("180") });

                // Quantity stepper in the widest column. It is bound TwoWay to `StkTransferQty`,
                // so each press writes the new quantity back to the item. That same property feeds
                // the "Added" label and, together with `InCurrentStkTransfer`, drives the row's
                // visible state.
                var qtyStepper = new Stepper() { };
                qtyStepper.SetValue(Grid.RowProperty, 0);
                qtyStepper.SetValue(Grid.ColumnProperty, 3);
                qtyStepper.SetBinding(Stepper.ValueProperty, new Binding("StkTransferQty") { Mode = BindingMode.TwoWay });
                // The stepper clamps its value to 0..10,000,000 in whole steps of 1. A bound
                // quantity outside that range is coerced into it. The limits are in place before
                // the row gets its item, because the binding only resolves once the
                // `BindingContext` is assigned.
                qtyStepper.Minimum = 0d;
                qtyStepper.Maximum = 10000000d;
                qtyStepper.Increment = 1d;
                qtyStepper.HorizontalOptions = LayoutOptions.Center;
                qtyStepper.VerticalOptions = LayoutOptions.CenterAndExpand;
                // Raised on every value change, including changes pushed in through the TwoWay
                // binding when a row is bound or recycled, not only on user presses.
                qtyStepper.ValueChanged += QuantityIncrementDecrement_ValueChanged;
                grid_extid.Children.Add(qtyStepper, 3, 0);

                // Unit picker. Its choices come from the item's `InputUnitList`, and the chosen
                // entry is written back TwoWay to `InputUnit`.
                var pckUnit = new Picker { Title = "Unit" };
                pckUnit.SetValue(Grid.RowProperty, 0);
                pckUnit.SetValue(Grid.ColumnProperty, 2);
                pckUnit.Title = "Unit";
                pckUnit.SetBinding(Picker.ItemsSourceProperty, new Binding("InputUnitList") { Mode = BindingMode.OneWay });
                pckUnit.SetBinding(Picker.SelectedItemProperty, new Binding("InputUnit") { Mode = BindingMode.TwoWay });
                pckUnit.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Small");
                // `SelectedIndexChanged` fires whenever the selected index moves, including when
                // the binding sets `InputUnit` as the row receives its item.
                pckUnit.SelectedIndexChanged += Unit_SelectedIndexChanged;
                pckUnit.TextColor = Color.MidnightBlue;
                grid_extid.Children.Add(pckUnit, 2, 0);

                // The "Added :" caption is visible only while `InCurrentStkTransfer` is true; an
                // `IsVisible` binding defaults to OneWay.
                var lblAddedCap = new Label();
                lblAddedCap.SetValue(Grid.RowProperty, 0);
                lblAddedCap.SetValue(Grid.ColumnProperty, 0);
                lblAddedCap.SetValue(Label.HorizontalTextAlignmentProperty, (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start"));

                lblAddedCap.Text = "Added :";
                lblAddedCap.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);
                lblAddedCap.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
                lblAddedCap.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Small");
                // This binding ties the caption's visibility to the same flag that turns the row
                // green.
                lblAddedCap.SetBinding(Label.IsVisibleProperty, new Binding("InCurrentStkTransfer"));
                lblAddedCap.TextColor = Color.MidnightBlue;
                lblAddedCap.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "True",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.Red}
                    }
                });
                lblAddedCap.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "False",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.MidnightBlue}
                    }
                });
                grid_extid.Children.Add(lblAddedCap, 0, 0);

                // Added quantity in column 1. It reads the same `StkTransferQty` the stepper
                // writes, so it updates as the stepper changes.
                var lblAdded = new Label();
                lblAdded.SetValue(Grid.RowProperty, 0);
                lblAdded.SetValue(Grid.ColumnProperty, 1);
                lblAdded.SetValue(Label.HorizontalTextAlignmentProperty, (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("End"));
                lblAdded.SetBinding(Label.TextProperty, new Binding("StkTransferQty") { Mode = BindingMode.OneWay });
                lblAdded.SetValue(Label.LineBreakModeProperty, LineBreakMode.NoWrap);
                lblAdded.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
                lblAdded.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Small");
                // Shown or hidden together with its caption, under the same `InCurrentStkTransfer`
                // condition.
                lblAdded.SetBinding(Label.IsVisibleProperty, new Binding("InCurrentStkTransfer"));
                lblAdded.TextColor = Color.MidnightBlue;
                lblAdded.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "True",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.Red}
                    }
                });
                lblAdded.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Value = "False",
                    Binding = new Binding("InSufficientStockFlg") { Mode = BindingMode.OneWay },
                    Setters = {
                                 new Setter { Property = Label.TextColorProperty,
                                     Value = Color.MidnightBlue}
                    }
                });
                // Column 1, row 0 of the entry strip, directly beside its caption.
                grid_extid.Children.Add(lblAdded, 1, 0);
                // The entry strip fills row 1 of the detail area, under the figures.
                grid_detail.Children.Add(grid_extid, 0, 1);

                // The detail area fills the 55-unit row 1 of the row grid, beneath the name.
                grid_main.Children.Add(grid_detail, 0, 1);

                // Swipe action that appears as a red "Remove" button.
                SwipeItem sampleswipeItem = new SwipeItem { Text = "Remove" , BackgroundColor = Color.Red };
                // The command does not come from the row's item. The binding source is the element
                // named `StkTransferOutItemSearch`, and the path `BindingContext.SubtractItemQty`
                // reaches the command on that element's binding context. The lookup runs each time
                // the factory builds a row.
                sampleswipeItem.SetBinding(MenuItem.CommandProperty, new Binding("BindingContext.SubtractItemQty", source: this.FindByName<object>("StkTransferOutItemSearch")));
                // The path "." passes the row's whole item to the command as its parameter.
                sampleswipeItem.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));
                var swipeitems = new SwipeItems() { sampleswipeItem };
                // The row's root view. Its white background is the base that the "Normal" visual
                // state restores.
                var swipeview = new SwipeView() { BackgroundColor = Color.White};
                // When the list marks the row as "Selected", the `Yellow1` resource is applied; on
                // returning to "Normal", the background goes back to white. `Yellow1` is also read
                // through the resource indexer, once per row.
                VisualStateManager.SetVisualStateGroups(swipeview, new VisualStateGroupList() {
                new VisualStateGroup { Name = "CommonStates", States = {
                    new VisualState { Name = "Normal", Setters = { new Setter { Property = SwipeView.BackgroundColorProperty, Value = Color.White } } },
                    new VisualState { Name = "Selected", Setters = { new Setter { Property = SwipeView.BackgroundColorProperty, Value = Application.Current.Resources["Yellow1"] } } }
                } }
            });
                // Right items are revealed by swiping the row from right to left.
                swipeview.RightItems = swipeitems;

                // `grid_main` sits inside the `SwipeView`, so its green "in transfer" background
                // shows over the SwipeView's white or yellow state colour.
                swipeview.Content = grid_main;
                // The factory must return a `View`; the `SwipeView` is the element that the list
                // lays out and recycles for each item.
                return swipeview;
            });

            // From here on, `listView` builds every row through the factory above instead of any
            // template declared in XAML.
            listView.ItemTemplate = stkListTemplate;
        }
    }
}
