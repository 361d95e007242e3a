/*
 * Builds, in code, the row template for sales bill lines on BillItemSearchPage and handles opening
 * a line for editing. Each row is a swipe view with a Delete item, Normal and Selected background
 * states, and a five-column grid of bound labels. A double tap on the grid passes the row's item
 * to the shared BillItemSearch.Instance, unless its StkFlg is true. Label text turns red whenever
 * StkFlg is true.
 */
using TorroVan.Common;
using TorroVan.ViewModels;
using TelmeVel.Common;
using TelmeVel.DataModels;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillItemSearchPage : ContentPage
    {
        public BillItemSearchPage()
        {
            InitializeComponent();

           

        }

        /// <summary>
        /// The sender is the row grid, so its BindingContext is that row's item; if the context is
        /// not a SalesItemsViewModel, the tap does nothing.
        /// </summary>
        private void SalesBillItem_Tapped(object sender, EventArgs e)
        {
            if (((Grid)sender).BindingContext is SalesItemsViewModel list)
            {
                // Rows whose StkFlg is true stop here with an error alert and are never handed on.
                if (list.StkFlg)
                {
                    Helper.AlertMessageShow("You only Updates stock items.", AlertMessageType.Error);
                    return;
                }
                // The item is assigned to the shared instance first, and only then is
                // SetItemForSalesEntry called.
                BillItemSearch.Instance.CurrentItem = list;
                
                BillItemSearch.Instance.SetItemForSalesEntry();


            }
        }

        private DataTemplate CreateSalesItemTemplate()
        {
            // The factory runs once for each row created, so every row gets its own swipe view,
            // grid, gesture and labels.
            return new DataTemplate(() =>
            {
                var swipeView = new SwipeView { BackgroundColor = Color.White };

                var deleteItem = new SwipeItem { Text = "Delete", BackgroundColor = Color.Red };
                // The command is taken from the BindingContext of the element named BillItemSearch
                // in the page's namescope, not from the row, while the "." binding below passes
                // the row item itself as the parameter.
                deleteItem.SetBinding(MenuItem.CommandProperty,
                    new Binding("BindingContext.DeleteCommand", source: FindByName("BillItemSearch")));
                deleteItem.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));
                swipeView.RightItems = new SwipeItems { deleteItem };

                var normalState = new VisualState { Name = "Normal" };
                normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
                var selectedState = new VisualState { Name = "Selected" };
                // The selected colour comes from the Yellow1 resource; FindResource returns null
                // when neither dictionary has that key.
                selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("Yellow1") });
                var commonStates = new VisualStateGroup { Name = "CommonStates" };
                commonStates.States.Add(normalState);
                commonStates.States.Add(selectedState);
                VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

                var grid = new Grid
                {
                    Margin = new Thickness(3, 0, 3, 0),
                    Padding = new Thickness(0),
                    RowSpacing = 0,
                    ColumnSpacing = 0
                };
                // The grid keeps its own native view so that its background and gestures are
                // rendered natively.
                CompressedLayout.SetIsHeadless(grid, false);
                // Fixed widths of 100, 40, 60, 60 and 60 make each row 320 units wide, and columns
                // 0 to 4 match the column arguments given to CreateItemLabel below.
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });

                // Two taps are required, so a single tap, such as one made while selecting or
                // swiping, does not open the item.
                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
                tap.Tapped += SalesBillItem_Tapped;
                grid.GestureRecognizers.Add(tap);

                grid.Children.Add(CreateItemLabel("ItemName", 0, TextAlignment.Start, false));
                grid.Children.Add(CreateItemLabel("Qty", 1, TextAlignment.End, true));
                grid.Children.Add(CreateItemLabel("InputRate", 2, TextAlignment.End, true));
                grid.Children.Add(CreateItemLabel("TaxTot", 3, TextAlignment.End, true));
                grid.Children.Add(CreateItemLabel("LineTotal", 4, TextAlignment.End, true));

                swipeView.Content = grid;
                return swipeView;
            });
        }

        /// <summary>
        /// Each label is bound one way to the given path, and only labels with bodyFont set get the
        /// Body named size; the ItemName label keeps its default size.
        /// </summary>
        private static Label CreateItemLabel(string path, int column, TextAlignment alignment, bool bodyFont)
        {
            var label = new Label
            {
                Margin = new Thickness(0),
                HorizontalTextAlignment = alignment,
                TextColor = Color.MidnightBlue
            };
            Grid.SetColumn(label, column);
            label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
            if (bodyFont)
            {
                label.FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label));
            }
            // Adding both triggers lets the colour change back to MidnightBlue when StkFlg goes
            // from true to false.
            label.Triggers.Add(CreateStockTrigger("True", Color.Red));
            label.Triggers.Add(CreateStockTrigger("False", Color.MidnightBlue));
            return label;
        }

        private static DataTrigger CreateStockTrigger(string value, Color textColor)
        {
            var trigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("StkFlg", BindingMode.OneWay),
                Value = value
            };
            trigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = textColor });
            return trigger;
        }

        /// <summary>
        /// The page's own resources are searched before the application's, so a page key hides an
        /// application key with the same name.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }
    }
}
