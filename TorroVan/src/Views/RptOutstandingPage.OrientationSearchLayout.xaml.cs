/*
 * Drives a report screen for outstanding items, built on a view model that the constructor creates
 * from `Ext.DataServices.Value` and that the other page methods cast back out of `BindingContext`.
 * `AddSelectedToArrayList` turns the ticked items of seven filter lists into id strings.
 * `SearchExpandAndCollapse` sets the collapse flag on five of them. `OnSizeAllocated` rebuilds
 * both grids on every size change: a side-by-side layout on landscape Android, and a stacked
 * layout in every other case. The page also builds a checkbox row template, and the file adds a
 * collapse-based template selector and a report row type with derived display values.
 */
using CyveZo;
using TorroVan.Services;
using TorroVan.ViewModels;
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RptOutstandingPage : ContentPage
    {
        public RptOutstandingPage()
        {
            InitializeComponent();
            // The page methods below read `BindingContext` with an `as` cast, so it must hold this
            // view model type; any other value makes that cast return null.
            var ds = Ext.DataServices.Value;
            BindingContext = new RptOutstandingPageViewModel(ds);
        }


        /// <summary>
        /// Each filter gets the same treatment: keep the items with `IsSelected` set, turn their
        /// `OnlineId` values into strings, drop duplicates, and pass the rest to `Join` with ", "
        /// as separator. For example, ticked ids 3, 7 and 3 reduce to "3" and "7" before joining.
        /// Every filter stores its result in a property named `SelectedClientsString`, whatever the
        /// filter holds.
        /// </summary>
        public void AddSelectedToArrayList()
        {
            var vwModel = BindingContext as RptOutstandingPageViewModel;
            // The progress popup is shown before the seven queries and hidden after them on the
            // same thread, with no await in between.
            PopUpProgress.MakeVisible(true);
            vwModel.Client.SelectedClientsString = vwModel.Client.ItemSource.Where(b => b.IsSelected).Select(a => a.OnlineId.ToString()).Distinct().Join(", ");
            vwModel.Currency.SelectedClientsString = vwModel.Currency.ItemSource.Where(b => b.IsSelected).Select(a => a.OnlineId.ToString()).Distinct().Join(", ");
            vwModel.PriceLevel.SelectedClientsString = vwModel.PriceLevel.ItemSource.Where(b => b.IsSelected).Select(a => a.OnlineId.ToString()).Distinct().Join(", ");
            vwModel.BillToAdd.SelectedClientsString = vwModel.BillToAdd.ItemSource.Where(b => b.IsSelected).Select(a => a.OnlineId.ToString()).Distinct().Join(", ");
            vwModel.ShipToAdd.SelectedClientsString = vwModel.ShipToAdd.ItemSource.Where(b => b.IsSelected).Select(a => a.OnlineId.ToString()).Distinct().Join(", ");
            vwModel.TrnType.SelectedClientsString = vwModel.TrnType.ItemSource.Where(b => b.IsSelected).Select(a => a.OnlineId.ToString()).Distinct().Join(", ");
            vwModel.Status.SelectedClientsString = vwModel.Status.ItemSource.Where(b => b.IsSelected).Select(a => a.OnlineId.ToString()).Distinct().Join(", ");
            PopUpProgress.MakeVisible(false);

        }
        /// <summary>
        /// `Currency` and `Status` are not touched here and keep whatever `Collapsed` value they
        /// already have.
        /// </summary>
        public void SearchExpandAndCollapse(bool bln)
        {
            var vwModel = BindingContext as RptOutstandingPageViewModel;
            vwModel.Client.Collapsed = bln;
            vwModel.PriceLevel.Collapsed = bln;
            vwModel.BillToAdd.Collapsed = bln;
            vwModel.ShipToAdd.Collapsed = bln;
            vwModel.TrnType.Collapsed = bln;

        }
        /// <summary>
        /// This runs on every size change. Landscape is detected only as width greater than height
        /// on Android. For example, 800×400 on Android takes the first branch, while 800×400 on iOS
        /// or 400×800 anywhere takes the second.
        /// </summary>
        protected override async void OnSizeAllocated(double width, double height)
        {
            base.OnSizeAllocated(width, height);

            // Every call waits 100 ms before rearranging. Overlapping size changes each run their
            // own pass, and each pass overwrites the grids completely.
            await Task.Delay(100);

            if (width > height && Device.RuntimePlatform == Device.Android)
            {
                try
                {
                    MaineGrid.ColumnSpacing = 0; MaineGrid.RowSpacing = 0; MaineGrid.Margin = new Thickness(0, 0); MaineGrid.Padding = new Thickness(0, 0);
                    SearchLayot.ColumnSpacing = 0; SearchLayot.RowSpacing = 0; SearchLayot.Margin = new Thickness(0, 0); SearchLayot.Padding = new Thickness(0, 0);
                    // In landscape the date control is disabled and pulled 10 units left with a
                    // negative margin. The other branch undoes both changes.
                    DateTo.Padding = new Thickness(0, 0); DateTo.IsEnabled = false; DateTo.Margin = new Thickness(-10, 0);

                    // Both grids are cleared before new definitions are added. Without this, each
                    // resize would append more rows and columns to those left by the previous
                    // pass.
                    MaineGrid.ColumnDefinitions.Clear(); MaineGrid.RowDefinitions.Clear();
                    SearchLayot.ColumnDefinitions.Clear(); SearchLayot.RowDefinitions.Clear();

                    // Star widths 1:2 give the search panel one third of the width and the results
                    // two thirds. At a width of 900 with zero spacing, that is 300 and 600.
                    MaineGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    MaineGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });
                    MaineGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });


                    SearchLayot.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    SearchLayot.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4, GridUnitType.Star) });
                    // The seven row weights 13, 33, 20, 6, 20, 2 and 3 sum to 97. The first row
                    // therefore gets 13/97 of the panel height, about 13%.
                    SearchLayot.RowDefinitions.Add(new RowDefinition { Height = new GridLength(13, GridUnitType.Star) });
                    SearchLayot.RowDefinitions.Add(new RowDefinition { Height = new GridLength(33, GridUnitType.Star) });
                    SearchLayot.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20, GridUnitType.Star) });
                    SearchLayot.RowDefinitions.Add(new RowDefinition { Height = new GridLength(6, GridUnitType.Star) });
                    SearchLayot.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20, GridUnitType.Star) });
                    SearchLayot.RowDefinitions.Add(new RowDefinition { Height = new GridLength(2, GridUnitType.Star) });
                    SearchLayot.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3, GridUnitType.Star) });

                    // `Children.Add(view, left, top)` takes the column first and then the row, so
                    // `BtnSearch` goes to column 1, row 1. `btnCalli` is not placed in this
                    // branch.
                    SearchLayot.Children.Add(TxtSearchQuery, 0, 0);
                    SearchLayot.Children.Add(IsCashInvoice, 0, 1);
                    SearchLayot.Children.Add(BtnSearch, 1, 1);
                    SearchLayot.Children.Add(lblDateFrom, 0, 2);
                    SearchLayot.Children.Add(DateTo, 1, 2);
                    SearchLayot.Children.Add(IdOrNameToShow, 0, 3);

                    MaineGrid.Children.Add(SearchLayot, 0, 0);
                    MaineGrid.Children.Add(ResultListView, 1, 0);
                    PopUpProgress.VerticalOptions = LayoutOptions.Start;
                }
                catch (Exception e)
                {
                    // Any layout exception is shown to the user as an alert with its message; the
                    // method does not rethrow it.
                    await DisplayAlert("Alert", e.Message, "Close");
                }
            }
            else
            {
                try
                {
                    MaineGrid.ColumnSpacing = 0;
                    MaineGrid.RowSpacing = 0;
                    MaineGrid.Margin = new Thickness(0, 0);
                    MaineGrid.Padding = new Thickness(0, 0);

                    SearchLayot.ColumnSpacing = 0;
                    SearchLayot.RowSpacing = 0;
                    SearchLayot.Margin = new Thickness(0, 0);
                    SearchLayot.Padding = new Thickness(0, 0);

                    // These lines restore what the landscape branch changed. Without them,
                    // rotating back to portrait would leave the date control disabled and shifted
                    // left.
                    DateTo.IsEnabled = true;
                    DateTo.Margin = new Thickness(0);

                    MaineGrid.ColumnDefinitions.Clear(); MaineGrid.RowDefinitions.Clear();
                    SearchLayot.ColumnDefinitions.Clear(); SearchLayot.RowDefinitions.Clear();


                    // Portrait stacks everything in one column with row weights 1:5:14, out of 20.
                    // At a height of 800 that gives 40 for the query box, 200 for the search panel
                    // and 560 for the results.
                    MaineGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    MaineGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                    MaineGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
                    MaineGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(14, GridUnitType.Star) });

                    // Row weights 1, 5, 5, 5 and 5 sum to 21. The two columns split the panel
                    // width 1:2.
                    SearchLayot.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });
                    SearchLayot.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
                    SearchLayot.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
                    SearchLayot.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
                    SearchLayot.RowDefinitions.Add(new RowDefinition { Height = new GridLength(5, GridUnitType.Star) });
                    SearchLayot.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
                    SearchLayot.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(2, GridUnitType.Star) });

                    // The search query box moves out of `SearchLayot` into the top row of the
                    // outer grid, so the panel's own row 0 begins with the cash-invoice control.
                    MaineGrid.Children.Add(TxtSearchQuery, 0, 0);
                    MaineGrid.Children.Add(SearchLayot, 0, 1);
                    MaineGrid.Children.Add(ResultListView, 0, 2);
                    SearchLayot.Children.Add(IsCashInvoice, 0, 0);
                    SearchLayot.Children.Add(BtnSearch, 1, 0);
                    SearchLayot.Children.Add(DateTo, 1, 1);
                    SearchLayot.Children.Add(IdOrNameToShow, 0, 2);
                    SearchLayot.Children.Add(btnCalli, 0, 3);
                    // `lblDateFrom` goes to column 0 of row 1, beside `DateTo` in column 1 of the
                    // same row.
                    SearchLayot.Children.Add(lblDateFrom, 0, 1);

                    // Only this branch sets the action buttons' orientation. The landscape branch
                    // leaves whatever value is current.
                    stackActionButtons.Orientation = StackOrientation.Vertical;
                    PopUpProgress.VerticalOptions = LayoutOptions.Center;
                }
                catch (Exception e)
                {
                    await DisplayAlert("Alert", e.Message, "Close");
                }
            }
        }

        /// <summary>
        /// The template's factory builds a fresh `SwipeView` row for each item. Each row has a
        /// fixed-size grid with a label bound to `Name` and a checkbox bound two-way to
        /// `IsSelected`. Because of the two-way binding, ticking a box writes back to the item's
        /// `IsSelected`, the flag that `AddSelectedToArrayList` filters on when these rows show
        /// filter items.
        /// </summary>
        private DataTemplate CreateSelectionItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var swipe = new SwipeView { BackgroundColor = Color.White };

                object selectedColor;
                // The page's own resources are searched first, then the application's. If neither
                // has the "Yellow1" key, `selectedColor` stays null and the Selected setter
                // receives null.
                if (!Resources.TryGetValue("Yellow1", out selectedColor))
                    Application.Current.Resources.TryGetValue("Yellow1", out selectedColor);

                // "Normal" gives a white background and "Selected" the "Yellow1" colour. These
                // visual states apply only while the host control moves the row between states of
                // these names.
                var commonStates = new VisualStateGroup { Name = "CommonStates" };
                var normalState = new VisualState { Name = "Normal" };
                normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
                commonStates.States.Add(normalState);
                var selectedState = new VisualState { Name = "Selected" };
                selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = selectedColor });
                commonStates.States.Add(selectedState);
                VisualStateManager.GetVisualStateGroups(swipe).Add(commonStates);

                var grid = new Grid { Margin = new Thickness(0), Padding = new Thickness(0), RowSpacing = 0 };
                // The sizes are absolute, not star-based: 30 high and 200 + 100 = 300 wide,
                // whatever the screen width.
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(200) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });

                var lblName = new Label
                {
                    Margin = new Thickness(0),
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.MidnightBlue,
                    FontSize = 18
                };
                lblName.SetBinding(Label.TextProperty, "Name", BindingMode.OneWay);
                Grid.SetColumn(lblName, 0);
                grid.Children.Add(lblName);

                var chkSelected = new CheckBox { Margin = new Thickness(0) };
                chkSelected.SetBinding(CheckBox.IsCheckedProperty, "IsSelected", BindingMode.TwoWay);
                Grid.SetColumn(chkSelected, 1);
                grid.Children.Add(chkSelected);

                swipe.Content = grid;
                return swipe;
            });
        }
    }
    /// <summary>
    /// The selector casts each item to `ExpanData`, so any other item type throws
    /// `InvalidCastException`. `Collapsed == true` selects `collapseder`; any other value selects
    /// `expandTmp`.
    /// </summary>
    public class ExpanderCVTmpSelector : DataTemplateSelector
    {
        public DataTemplate collapseder { get; set; }
        public DataTemplate expandTmp { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            return (((ExpanData)item).Collapsed == true) ? collapseder : expandTmp;
        }
    }
    /// <summary>
    /// Derives from `ExpanData` and adds no members of its own.
    /// </summary>
    public class ExpanDataTypeDef_IDriver_IsSelected : ExpanData
    {
    }
    public class MobOnlineRptOutStandingType_Ext : MobOnlineRptOutStandingType
    {
        /// <summary>
        /// Derived on every read rather than stored: `IsBold == true` gives dark blue, and any
        /// other value gives black.
        /// </summary>
        public Color TextColor
        {
            get
            {
                if (this.IsBold == true) { return Color.DarkBlue; }
                return Color.Black;
            }

        }
        /// <summary>
        /// Each row starts bold, and the three display flags start false until set.
        /// </summary>
        public FontAttributes LabelFontAttributes { get; set; } = FontAttributes.Bold;
        public bool SameOrDifferentCurr { get; set; } = false;
        public bool CurrencyOrAmount { get; set; } = false;
        public bool IsReference { get; set; } = false;
    }
}
