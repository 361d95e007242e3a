/*
 * Builds, in code, the row template for the orders list and sets the page's view model as binding
 * context. Each row is a white SwipeView holding an outer Grid, which data triggers recolour from
 * the item's IsCash value, and an inner four-column Grid of labels for voucher number, order date,
 * ledger name and grand total. A visual state group gives the SwipeView a Yellow1 background when
 * the row is selected. AddControl gives each label its shared look and binding and places it in
 * its cell.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CyveZo;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RptOrdersPage : ContentPage
    {
        public RptOrdersPage()
        {
            InitializeComponent();
            BindingContext = new ViewModels.RptOrdersPageViewModel();
            // The factory runs for each row the list creates, so every row gets its own controls,
            // triggers and visual states.
            lst_Orders.ItemTemplate = new DataTemplate(() =>
            {
                VisualState visualStateNormal = new VisualState();
                VisualState visualStateSelected = new VisualState();
                visualStateNormal.Name = "Normal";
                visualStateSelected.Name = "Selected";
                // Colours are read from application resources by key, so Yellow1 and the GreenLite
                // keys must exist when a row is built.
                Setter setter = new Setter { Property = Grid.BackgroundColorProperty, Value = (Xamarin.Forms.Color)Application.Current.Resources["Yellow1"] };
                visualStateSelected.Setters.Add(setter);
                VisualStateGroup visualStateGroup = new VisualStateGroup();
                visualStateGroup.Name = "CommonStates";
                visualStateGroup.States.Add(visualStateNormal);
                visualStateGroup.States.Add(visualStateSelected);
                SwipeView swp = new SwipeView { BackgroundColor = Xamarin.Forms.Color.White };
                // The group and state names CommonStates, Normal and Selected are what the list
                // view looks for when a row's selection changes.
                VisualStateManager.GetVisualStateGroups(swp).Add(visualStateGroup);
                Grid frm = new Grid
                {
                    Padding = new Thickness(1),
                    RowSpacing = 0,
                    RowDefinitions =
                            {
                                 new RowDefinition {Height = new GridLength(20) },
                            }
                };
                DataTrigger trgIsCash = new DataTrigger(typeof(Grid))
                {
                    Binding = new Binding("IsCash", BindingMode.OneWay),
                    Value = "True"
                };
                trgIsCash.Setters.Add(new Setter { Property = Grid.BackgroundColorProperty, Value = (Xamarin.Forms.Color)Application.Current.Resources["GreenLite2"] });
                frm.Triggers.Add(trgIsCash);
                DataTrigger trgIsCommitted = new DataTrigger(typeof(Grid))
                {
                    Binding = new Binding("IsCash", BindingMode.OneWay),
                    Value = "True"
                };
                trgIsCommitted.Setters.Add(new Setter { Property = Grid.BackgroundColorProperty, Value = (Xamarin.Forms.Color)Application.Current.Resources["GreenLite1"] });
                frm.Triggers.Add(trgIsCommitted);
                // The fixed widths add up to 340 units (70+80+110+80) and do not resize with the
                // row; the row height is also fixed at 20.
                Grid grdRecords = new Grid
                {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    RowDefinitions =
                    {
                        new RowDefinition {Height = new GridLength(20) },
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width=new GridLength(70)},
                        new ColumnDefinition { Width=new GridLength(80)},
                        new ColumnDefinition { Width=new GridLength(110)},
                        new ColumnDefinition { Width=new GridLength(80)},

                    },
                };
                Grid.SetRow(grdRecords, 0);

                AddControl(grdRecords, 0, 0, new Label { HorizontalTextAlignment = TextAlignment.Start }, new Binding("VoucherNo", BindingMode.OneWay));
                AddControl(grdRecords, 0, 1, new Label { HorizontalTextAlignment = TextAlignment.Start }, new Binding("OrderDate", BindingMode.OneWay));
                AddControl(grdRecords, 0, 2, new Label { HorizontalTextAlignment = TextAlignment.Start }, new Binding("LedgerName", BindingMode.OneWay));
                // Only the total is end-aligned, so amounts line up on the right edge of their
                // 80-unit column.
                AddControl(grdRecords, 0, 3, new Label { HorizontalTextAlignment = TextAlignment.End }, new Binding("GrandTotal", BindingMode.OneWay));

                frm.Children.Add(grdRecords);
                swp.Content = frm;
                return swp;
            });
        }
        /// <summary>
        /// The fourth argument is dynamic, so its members are resolved at run time; anything
        /// without a Label's members fails only when a row is built.
        /// </summary>
        void AddControl(Grid _grid, int _Row, int _Column, dynamic _dynamic, Binding _bindingData)
        {
            _dynamic.FontSize = 14;
            _dynamic.TextColor = Xamarin.Forms.Color.MidnightBlue;
            _dynamic.SetBinding(Label.TextProperty, _bindingData);
            _dynamic.LineBreakMode = LineBreakMode.NoWrap;
            // Values set directly above take precedence over those from ListItemTextStyle.
            _dynamic.SetDynamicResource(Label.StyleProperty, "ListItemTextStyle");
            // Grid.Children.Add takes the column before the row, which is the reverse of this
            // method's parameter order.
            _grid.Children.Add(_dynamic, _Column, _Row);
        }
    }
}
