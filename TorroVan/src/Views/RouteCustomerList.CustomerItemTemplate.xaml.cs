/*
 * Builds in code the row view for the route customer list: a swipe view around a two-row grid
 * showing a customer's name, outstanding balance and last bill and receipt dates, each bound by
 * property name to the row's item. The row's background comes from visual states for selection and
 * from two data triggers on flag properties. Helper methods create the flag triggers and the
 * uniformly styled labels. Colours are resolved through FindStaticResource, which checks the
 * page's resources before the application's.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan.ViewModels;
using CyveZo;

namespace TorroVan.Views
{
    public partial class RouteCustomerList : ContentPage
    {
        // Builds one row of the route customer list.
        private View LoadCustomerItemTemplate()
        {
            var swipeView = new SwipeView
            {
                BackgroundColor = (Color)FindStaticResource("Accent"),
                Padding = new Thickness(0)
            };

            // The group and state names must match the ones the visual state manager switches
            // between, so that a selected row turns "Yellow1" and returns to white.
            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            var normalState = new VisualState { Name = "Normal" };
            normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
            commonStates.States.Add(normalState);
            var selectedState = new VisualState { Name = "Selected" };
            selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindStaticResource("Yellow1") });
            commonStates.States.Add(selectedState);
            VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

            var itemGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(1),
                RowSpacing = 0
            };
            // Row 0 holds the name. Row 1 holds the detail grid, whose two 20-unit rows fit within
            // its 50 units.
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = 20 });
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = 50 });

            // Both triggers set the grid's own background, which is drawn over the swipe view's
            // background whenever a flag is on.
            itemGrid.Triggers.Add(CreateFlagTrigger("OrderFLG", "GreenLite2"));
            itemGrid.Triggers.Add(CreateFlagTrigger("RecptFLG", "GreenLite1"));

            // Two taps are required, so a single tap never reaches TapGestureRecognizer_Tapped.
            var doubleTap = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
            doubleTap.Tapped += TapGestureRecognizer_Tapped;
            itemGrid.GestureRecognizers.Add(doubleTap);

            var nameLabel = CreateListLabel(0, 0, TextAlignment.Start);
            nameLabel.Padding = new Thickness(5, 0, 0, 0);
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name", BindingMode.OneWay));
            nameLabel.FontAttributes = FontAttributes.Bold;
            itemGrid.Children.Add(nameLabel);

            var detailGrid = new Grid { RowSpacing = 0 };
            Grid.SetRow(detailGrid, 1);
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = 20 });
            detailGrid.RowDefinitions.Add(new RowDefinition { Height = 20 });
            // The four columns take 100+50+80+90 = 320 units. Column 0 holds the outstanding
            // caption, column 1 the right-aligned balance, column 2 the date captions and column 3
            // the dates.
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 100 });
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 50 });
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 80 });
            detailGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = 90 });

            var outstandingCaption = CreateListLabel(0, 0, TextAlignment.Start);
            outstandingCaption.Text = "OutStanding :";
            detailGrid.Children.Add(outstandingCaption);

            var balanceLabel = CreateListLabel(0, 1, TextAlignment.End);
            balanceLabel.SetBinding(Label.TextProperty, new Binding("TotalBalance", BindingMode.OneWay));
            detailGrid.Children.Add(balanceLabel);

            var lastBillCaption = CreateListLabel(0, 2, TextAlignment.Start);
            lastBillCaption.Text = "Last Bill :";
            detailGrid.Children.Add(lastBillCaption);

            var lastBillLabel = CreateListLabel(0, 3, TextAlignment.Start);
            lastBillLabel.SetBinding(Label.TextProperty, new Binding("LastBillDate", BindingMode.OneWay));
            detailGrid.Children.Add(lastBillLabel);

            // The receipt line uses only columns 2 and 3 of row 1, leaving row 1's first two
            // columns empty.
            var lastReceiptCaption = CreateListLabel(1, 2, TextAlignment.Start);
            lastReceiptCaption.Text = "Last Rcpt :";
            detailGrid.Children.Add(lastReceiptCaption);

            var lastReceiptLabel = CreateListLabel(1, 3, TextAlignment.Start);
            lastReceiptLabel.SetBinding(Label.TextProperty, new Binding("LastReceiptDate", BindingMode.OneWay));
            detailGrid.Children.Add(lastReceiptLabel);

            itemGrid.Children.Add(detailGrid);
            swipeView.Content = itemGrid;
            return swipeView;
        }

        private DataTrigger CreateFlagTrigger(string flagPath, string colorKey)
        {
            // The trigger applies while the value bound at flagPath matches "True", and reverts
            // when it stops matching.
            var trigger = new DataTrigger(typeof(Grid))
            {
                Binding = new Binding(flagPath, BindingMode.OneWay),
                Value = "True"
            };
            // The colour is looked up once, when the trigger is created, so later changes to that
            // resource do not reach existing triggers.
            trigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindStaticResource(colorKey) });
            return trigger;
        }

        private static Label CreateListLabel(int row, int column, TextAlignment alignment)
        {
            // These values are set directly on the label, so they take precedence over the same
            // properties in "ListItemTextStyle".
            var label = new Label
            {
                HorizontalTextAlignment = alignment,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label)),
                TextColor = Color.MidnightBlue
            };
            // As a dynamic resource, the style is found through the resource hierarchy and is
            // reapplied if that key is replaced.
            label.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
            Grid.SetRow(label, row);
            Grid.SetColumn(label, column);
            return label;
        }

        private object FindStaticResource(string key)
        {
            // Keys in the page's own resources shadow application keys. A key found in neither
            // makes the application dictionary's indexer throw.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
