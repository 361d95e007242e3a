/*
 * Builds the data template for one customer row: a bold name on top, with the outstanding balance,
 * last bill date and last receipt date laid out in a small fixed-width grid below it. The lambda
 * runs once for each row the list creates, so every row gets its own controls, visual states,
 * triggers and double-tap recognizer. The row's background can change in two places. The SwipeView
 * switches between white and a resource colour through its Normal and Selected states. The inner
 * Grid takes green resource colours when the item's order or receipt flags match "True".
 */
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;
using TelmeVel;
using TorroVan.ViewModels;
using CyveZo;

namespace TorroVan.Views
{
	public partial class POSBillingStartPage : TabbedPage
    {
        private DataTemplate LoadDataTemplate()
        {

            // The factory form means nothing is shared between rows, because each call builds a
            // new tree. A single shared instance could not be placed in several cells at once.
            return new DataTemplate(() =>
            {
                // The group and state names follow the standard names the visual state manager
                // looks for, so the Normal and Selected states switch as the row's selection
                // changes.
                VisualStateGroup vsg = new VisualStateGroup() { Name = "CommonStates" };

                VisualState normal = new VisualState() { Name = "Normal" };
                normal.Setters.Add(new Setter()
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = Color.White
                });
                vsg.States.Add(normal);

                // The selected colour is read from application resources when each row is built,
                // not when the state is applied.
                VisualState selected = new VisualState() { Name = "Selected" };
                selected.Setters.Add(new Setter()
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = Application.Current.Resources["Yellow1"]
                });
                vsg.States.Add(selected);

                // Padding 1 keeps the content one unit in from the Grid's edge. SwipeView padding
                // 0 lets the Grid fill the container.
                Grid grdMain = new Grid
                {
                    Margin = 0,
                    Padding = 1,
                    RowSpacing = 0
                };
                
                // Row 0 holds the name (20 units). Row 1 holds the detail grid (50 units), which
                // leaves 10 spare units below the detail grid's two 20-unit rows.
                grdMain.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("20") });
                grdMain.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("50") });

                // Trigger colours go on the inner Grid, not on the SwipeView, so when a trigger
                // fires its green shows over the SwipeView's Normal or Selected colour.
                grdMain.Triggers.Add(new DataTrigger(typeof(Grid))
                { Binding = new Binding("OrderFLG", BindingMode.OneWay), Value = "True",
                Setters = { new Setter() { Property = VisualElement.BackgroundColorProperty, Value = Application.Current.Resources["GreenLite2"] } }
                });

                grdMain.Triggers.Add(new DataTrigger(typeof(Grid))
                {
                    Binding = new Binding("RecptFLG", BindingMode.OneWay),
                    Value = "True",
                    Setters =
                    {
                        new Setter() { Property = VisualElement.BackgroundColorProperty, Value = Application.Current.Resources["GreenLite1"] }
                    }
                });

                // A double tap, not a single tap, calls the page's TapGestureRecognizer_Tapped
                // handler, which leaves single taps for list selection.
                var tapGestureRecognizer = new TapGestureRecognizer();
                tapGestureRecognizer.SetValue(TapGestureRecognizer.NumberOfTapsRequiredProperty, 2);
                tapGestureRecognizer.Tapped += TapGestureRecognizer_Tapped;
                grdMain.GestureRecognizers.Add(tapGestureRecognizer);

                // The main Grid defines no columns, so column 0 is its single full-width column
                // and a long name is cut off at the end.
                Label lblName = new Label
                {
                    Padding = new Thickness(5, 0, 0, 0),
                    HorizontalTextAlignment = (TextAlignment) new TextAlignmentConverter().ConvertFromInvariantString("Start")
                };
                Grid.SetRow(lblName, 0);
                Grid.SetColumn(lblName, 0);
                 lblName.SetBinding(Label.TextProperty, new Binding("Name",
                                                       BindingMode.OneWay));

                lblName.LineBreakMode = LineBreakMode.TailTruncation;
                // The font size, weight and colour set after the dynamic style are local values,
                // and local values take precedence over the same properties in the style.
                lblName.SetDynamicResource(StyleProperty, "ListItemTextStyle");
                lblName.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Body");
                lblName.FontAttributes = (FontAttributes)new FontAttributesConverter().ConvertFromInvariantString("Bold");
                lblName.TextColor = Color.MidnightBlue;

                grdMain.Children.Add(lblName);

                // The detail grid uses fixed column widths of 100, 50, 80 and 90, which is 320
                // units in all. On a narrower row the right-hand columns are clipped, not wrapped.
                Grid grd2a = new Grid
                {
                    RowSpacing = 0
                };
                Grid.SetRow(grd2a, 1);

                grd2a.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("20") });
                grd2a.RowDefinitions.Add(new RowDefinition() { Height = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("20") });

                grd2a.ColumnDefinitions.Add(new ColumnDefinition() { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("100") });
                grd2a.ColumnDefinitions.Add(new ColumnDefinition() { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("50") });
                grd2a.ColumnDefinitions.Add(new ColumnDefinition() { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("80") });
                grd2a.ColumnDefinitions.Add(new ColumnDefinition() { Width = (GridLength)new GridLengthTypeConverter().ConvertFromInvariantString("90") });

                // Layout of the detail grid. Row 0 holds the outstanding caption, the balance, the
                // last bill caption and the bill date in columns 0 to 3. Row 1 uses only columns 2
                // and 3, for the receipt caption and date.
                Label l11_1 = new Label
                {
                    HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start"),
                    Text = "OutStanding :"
                };
                Grid.SetRow(l11_1, 0);
                Grid.SetColumn(l11_1, 0);
                
                l11_1.LineBreakMode = LineBreakMode.TailTruncation;
                l11_1.SetDynamicResource(StyleProperty, "ListItemTextStyle");
                l11_1.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Body");
                l11_1.TextColor = Color.MidnightBlue;

                grd2a.Children.Add(l11_1);

                
                // The balance is right-aligned so that amounts line up at the edge of its 50-unit
                // column. A value wider than 50 units is cut off at the end.
                Label l12_1 = new Label
                {
                    HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("End"),
                };
                Grid.SetRow(l12_1, 0);
                Grid.SetColumn(l12_1, 1);
                l12_1.SetBinding(Label.TextProperty, new Binding("TotalBalance",
                                                       BindingMode.OneWay));

                l12_1.LineBreakMode = LineBreakMode.TailTruncation;
                l12_1.SetDynamicResource(StyleProperty, "ListItemTextStyle");
                l12_1.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Body");
                l12_1.TextColor = Color.MidnightBlue;

                grd2a.Children.Add(l12_1);

                Label l11_2 = new Label
                {
                    HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start"),
                    Text = "Last Bill :"
                };
                Grid.SetRow(l11_2, 0);
                Grid.SetColumn(l11_2, 2);

                l11_2.LineBreakMode = LineBreakMode.TailTruncation;
                l11_2.SetDynamicResource(StyleProperty, "ListItemTextStyle");
                l11_2.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Body");
                l11_2.TextColor = Color.MidnightBlue;
                grd2a.Children.Add(l11_2);
              
                Label l12_2 = new Label
                {
                    HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start"),
                  
                };
                Grid.SetRow(l12_2, 0);
                Grid.SetColumn(l12_2, 3);
                // LastBillDate is bound with no converter or string format, so the text shown is
                // the bound value's default string form.
                l12_2.SetBinding(Label.TextProperty, new Binding("LastBillDate",
                                                       BindingMode.OneWay));
                l12_2.LineBreakMode = LineBreakMode.TailTruncation;
                l12_2.SetDynamicResource(StyleProperty, "ListItemTextStyle");
                l12_2.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Body");
                l12_2.TextColor = Color.MidnightBlue;

                grd2a.Children.Add(l12_2);

                Label l21_1 = new Label
                {
                    HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start"),
                    Text = "Last Rcpt :"
                };
                Grid.SetRow(l21_1, 1);
                Grid.SetColumn(l21_1, 2);

                l21_1.LineBreakMode = LineBreakMode.TailTruncation;
                l21_1.SetDynamicResource(StyleProperty, "ListItemTextStyle");
                l21_1.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Body");
                l21_1.TextColor = Color.MidnightBlue;

                grd2a.Children.Add(l21_1);


                Label l22_1 = new Label
                {
                    HorizontalTextAlignment = (TextAlignment)new TextAlignmentConverter().ConvertFromInvariantString("Start"),
                };
                Grid.SetRow(l22_1, 1);
                Grid.SetColumn(l22_1, 3);
                // LastReceiptDate sits under LastBillDate in column 3, so the two dates line up
                // vertically.
                l22_1.SetBinding(Label.TextProperty, new Binding("LastReceiptDate",
                                                      BindingMode.OneWay));

                l22_1.LineBreakMode = LineBreakMode.TailTruncation;
                l22_1.SetDynamicResource(StyleProperty, "ListItemTextStyle");
                l22_1.FontSize = (double)new FontSizeConverter().ConvertFromInvariantString("Body");
                l22_1.TextColor = Color.MidnightBlue;

                grd2a.Children.Add(l22_1);

                grdMain.Children.Add(grd2a);

                // The cast to Color needs the Accent resource to exist and to hold a Color when
                // each row is built. This background is what the Normal and Selected states
                // replace.
                SwipeView swipeContainer = new SwipeView
                {
                    BackgroundColor = (Color)Application.Current.Resources["Accent"],
                    Padding = 0,
                    Content = grdMain,

                };

                // The states go on the SwipeView, the template's root, which takes the selection
                // state changes, not on the inner Grid.
                VisualStateManager.GetVisualStateGroups(swipeContainer).Add(vsg);

                // Each row gets its own name scope, so any names registered in one row instance
                // stay separate from the names in other rows.
                NameScope.SetNameScope(swipeContainer, new NameScope());

                return swipeContainer;
            });
        }
    }
}
