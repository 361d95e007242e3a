/*
 * Builds the tabbed billing start page and a row template for an order summary list. The
 * constructor fills the tabs, and the template method builds each row from two static helpers: one
 * makes a column label, and the other makes the colour trigger that each label carries. Each row
 * is a swipe view holding a single-row grid whose labels bind to order fields, with text colour
 * keyed to the item's BilledFlag. The page resources are searched before the application resources
 * when resolving the selection colour.
 */
using TorroVan.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class POSBillingStartPage : TabbedPage
    {
        public POSBillingStartPage()
        {
            // Runs first so the XAML-declared content exists before the code-built tabs are
            // appended after it.
            InitializeComponent();

            // The tabs appear in the order they are added, so reordering these calls reorders the
            // tabs.
            this.Children.Add(new POSOrderNoDetailsPage());
            this.Children.Add(new POSCustomerDetailsPage());

            this.Children.Add(new POSTransactionModePage());
            this.Children.Add(new POSTermsAndConditionPage());

            this.Children.Add(new POSManualBillPage());
            this.Children.Add(new POSMP_BillPrintingPage());
        }

        protected override void OnAppearing()
        {

        }

        private void TapGestureOrderList_Tapped(object sender, EventArgs e)
        {

        }

        private DataTemplate CreateOrderSummaryTemplate()
        {
            // The factory runs once per realized item, so every row gets its own view tree and
            // visual state group.
            return new DataTemplate(() =>
            {
                var swipeView = new SwipeView { BackgroundColor = Color.White };

                object selectedColor;
                // Looks in the page's own resources first; if the key is missing there too, the
                // application dictionary's indexer throws.
                if (!Resources.TryGetValue("Yellow1", out selectedColor))
                    selectedColor = Application.Current.Resources["Yellow1"];

                var normalState = new VisualState { Name = "Normal" };
                var selectedState = new VisualState { Name = "Selected" };
                selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = selectedColor });

                // "Normal" and "Selected" in "CommonStates" are the state names the visual state
                // manager switches between on selection, so a selected row takes the Yellow1
                // background.
                var commonStates = new VisualStateGroup { Name = "CommonStates" };
                commonStates.States.Add(normalState);
                commonStates.States.Add(selectedState);
                VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

                var stackLayout = new StackLayout { Padding = new Thickness(0) };

                var grid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
                // The five fixed widths sum to 65+70+65+70+65 = 335 units, so wider text is cut
                // off rather than wrapped.
                grid.RowDefinitions.Add(new RowDefinition { Height = 30 });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 65 });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 70 });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 65 });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 70 });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 65 });

                // Requiring two taps means a single tap does not reach the handler.
                var doubleTap = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
                doubleTap.Tapped += TapGestureOrderList_Tapped;
                grid.GestureRecognizers.Add(doubleTap);

                grid.Children.Add(CreateOrderSummaryLabel("VchNo", 0, TextAlignment.Start));
                grid.Children.Add(CreateOrderSummaryLabel("OrderDate", 1, TextAlignment.Start));
                grid.Children.Add(CreateOrderSummaryLabel("GrandTotal", 2, TextAlignment.End));
                grid.Children.Add(CreateOrderSummaryLabel("BillGenDate", 3, TextAlignment.End));
                grid.Children.Add(CreateOrderSummaryLabel("BillAmount", 4, TextAlignment.End));

                stackLayout.Children.Add(grid);
                swipeView.Content = stackLayout;
                return swipeView;
            });
        }

        /// <summary>
        /// Pins the label to row 0 of the given column and binds its text one-way to the named
        /// property.
        /// </summary>
        private static Label CreateOrderSummaryLabel(string path, int column, TextAlignment alignment)
        {
            var label = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = alignment,
                LineBreakMode = LineBreakMode.NoWrap
            };
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, column);
            label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
            label.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
            // These local values are set after the dynamic style, and local values take precedence
            // over style setters.
            label.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
            label.TextColor = Color.MidnightBlue;

            // Two triggers give three text colours: red when BilledFlag matches "False", dark
            // green when it matches "True", and MidnightBlue otherwise.
            label.Triggers.Add(CreateBilledFlagTrigger("False", Color.Red));
            label.Triggers.Add(CreateBilledFlagTrigger("True", Color.DarkGreen));
            return label;
        }

        private static DataTrigger CreateBilledFlagTrigger(string value, Color textColor)
        {
            // The binding's source is the label's binding context, which is the row item when the
            // label is used in the template.
            var trigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("BilledFlag", BindingMode.OneWay),
                Value = value
            };
            trigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = textColor });
            return trigger;
        }


    }
}
