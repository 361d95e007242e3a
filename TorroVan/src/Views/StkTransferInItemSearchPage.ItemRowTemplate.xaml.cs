/*
 * Builds in code the row view for one result in the stock-transfer-in item search list. Each row
 * is a swipe view holding a two-row grid: the item name sits above a detail grid, which stacks a
 * price row (stock, MRP, price) over a quantity row (added count, unit picker, stepper). Row
 * values bind to the row's binding context. The remove swipe item instead reaches the page's view
 * model through a named element. Static helpers build headless grids, fixed-width columns and
 * small labels coloured by the stock-shortage flag.
 */
using TorroVan.ViewModels;
using TelmeVel.DataModels;


using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    public partial class StkTransferInItemSearchPage : ContentPage
    {
        /// <summary>
        /// Builds the view shown for one item of the search result list.
        /// </summary>
        private View CreateItemView()
        {
            var itemView = new SwipeView { BackgroundColor = Color.White };

            var removeItem = new SwipeItem { Text = "Remove", BackgroundColor = Color.Red };
            // The binding source is the element named "StkTransferInItemSearch", so this path
            // resolves against that element's binding context and not the row item. The parameter
            // binding "." then hands the row item itself to SubtractItemQty.
            removeItem.SetBinding(MenuItem.CommandProperty, new Binding("BindingContext.SubtractItemQty", source: FindByName("StkTransferInItemSearch")));
            removeItem.SetBinding(MenuItem.CommandParameterProperty, new Binding("."));
            itemView.RightItems = new SwipeItems { removeItem };

            // "Normal" and "Selected" are the common state names used for selection, so a selected
            // row turns Yellow1 and returns to white when deselected.
            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            var normalState = new VisualState { Name = "Normal" };
            normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
            commonStates.States.Add(normalState);
            var selectedState = new VisualState { Name = "Selected" };
            selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = GetStaticResource("Yellow1") });
            commonStates.States.Add(selectedState);
            VisualStateManager.GetVisualStateGroups(itemView).Add(commonStates);

            var itemGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0, Padding = new Thickness(0) };
            // This grid stays a real view, not headless, because it carries a background trigger
            // and a gesture recognizer, and a headless layout is dropped from the visual tree.
            CompressedLayout.SetIsHeadless(itemGrid, false);
            // Row 0 holds the item name. Row 1 holds the detail grid, whose own rows of 20 and 35
            // add up to this 55.
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = 20 });
            itemGrid.RowDefinitions.Add(new RowDefinition { Height = 55 });

            // While the item's InCurrentStkTransfer matches "True", the row background switches to
            // GreenLite2. Otherwise it keeps the grid's own background.
            var addedTrigger = new DataTrigger(typeof(Grid))
            {
                Binding = new Binding("InCurrentStkTransfer", BindingMode.OneWay),
                Value = "True"
            };
            addedTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = GetStaticResource("GreenLite2") });
            itemGrid.Triggers.Add(addedTrigger);

            // Two taps are required, so a single tap stays free for list selection.
            var doubleTap = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
            doubleTap.Tapped += TapGestureRecognizer_Tapped;
            itemGrid.GestureRecognizers.Add(doubleTap);

            var itemNameLabel = new Label
            {
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label)),
                FontAttributes = FontAttributes.Bold,
                TextColor = Color.MidnightBlue
            };
            Grid.SetRow(itemNameLabel, 0);
            itemNameLabel.SetBinding(Label.TextProperty, new Binding("ItemName", BindingMode.OneWay));
            itemNameLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
            itemGrid.Children.Add(itemNameLabel);

            // Placed in outer row 1, with a 20-high row for prices over a 35-high row for quantity
            // controls.
            var detailGrid = CreateHeadlessGrid(1, 20, 35);

            var priceGrid = CreateHeadlessGrid(0, 20);
            // Captions get 45 and values get 50, alternating, so columns 0 to 5 line up with the
            // column numbers passed to CreateInfoLabel below.
            AddColumns(priceGrid, 45, 50, 45, 50, 45, 50);

            var stockCaption = CreateInfoLabel(0, TextAlignment.Start);
            stockCaption.Text = "Stock :";
            priceGrid.Children.Add(stockCaption);

            var stockValue = CreateInfoLabel(1, TextAlignment.End);
            stockValue.SetBinding(Label.TextProperty, new Binding("StockBalance", BindingMode.OneWay));
            priceGrid.Children.Add(stockValue);

            var mrpCaption = CreateInfoLabel(2, TextAlignment.Start);
            mrpCaption.Text = "MRP :";
            priceGrid.Children.Add(mrpCaption);

            var mrpValue = CreateInfoLabel(3, TextAlignment.End);
            mrpValue.SetBinding(Label.TextProperty, new Binding("Mrp", BindingMode.OneWay));
            priceGrid.Children.Add(mrpValue);

            var priceCaption = CreateInfoLabel(4, TextAlignment.Start);
            priceCaption.Text = "Price :";
            priceGrid.Children.Add(priceCaption);

            var priceValue = CreateInfoLabel(5, TextAlignment.End);
            priceValue.SetBinding(Label.TextProperty, new Binding("SelRate", BindingMode.OneWay));
            priceGrid.Children.Add(priceValue);

            detailGrid.Children.Add(priceGrid);

            var quantityGrid = CreateHeadlessGrid(1, 35);
            // Column 0 is the "Added" caption, column 1 its value, column 2 the 50-wide unit
            // picker, and column 3 the 180-wide stepper.
            AddColumns(quantityGrid, 45, 50, 50, 180);

            var quantityStepper = new Stepper();
            Grid.SetRow(quantityStepper, 0);
            Grid.SetColumn(quantityStepper, 3);
            // Two-way, so each step writes StkTransferQty back to the item. The "Added" value
            // label below reads the same property and shows the new count.
            quantityStepper.SetBinding(Stepper.ValueProperty, new Binding("StkTransferQty", BindingMode.TwoWay));
            quantityStepper.Minimum = 0;
            // The stepper keeps its value between 0 and 10,000,000 in steps of 1.
            quantityStepper.Maximum = 10000000;
            quantityStepper.Increment = 1;
            quantityStepper.HorizontalOptions = LayoutOptions.Center;
            quantityStepper.VerticalOptions = LayoutOptions.CenterAndExpand;
            quantityStepper.ValueChanged += QuantityIncrementDecrement_ValueChanged;
            quantityGrid.Children.Add(quantityStepper);

            var unitPicker = new Picker { Title = "Unit" };
            Grid.SetRow(unitPicker, 0);
            Grid.SetColumn(unitPicker, 2);
            unitPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("InputUnitList", BindingMode.OneWay));
            // Two-way, so the chosen unit is written to InputUnit. Unit_SelectedIndexChanged also
            // runs on every change.
            unitPicker.SetBinding(Picker.SelectedItemProperty, new Binding("InputUnit", BindingMode.TwoWay));
            unitPicker.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Picker));
            unitPicker.SelectedIndexChanged += Unit_SelectedIndexChanged;
            unitPicker.TextColor = Color.MidnightBlue;
            quantityGrid.Children.Add(unitPicker);

            var addedCaption = CreateInfoLabel(0, TextAlignment.Start);
            addedCaption.Text = "Added :";
            // The caption and its value show only while the item is in the current transfer.
            addedCaption.SetBinding(VisualElement.IsVisibleProperty, new Binding("InCurrentStkTransfer"));
            quantityGrid.Children.Add(addedCaption);

            var addedValue = CreateInfoLabel(1, TextAlignment.End);
            addedValue.SetBinding(Label.TextProperty, new Binding("StkTransferQty", BindingMode.OneWay));
            addedValue.SetBinding(VisualElement.IsVisibleProperty, new Binding("InCurrentStkTransfer"));
            quantityGrid.Children.Add(addedValue);

            detailGrid.Children.Add(quantityGrid);
            itemGrid.Children.Add(detailGrid);
            itemView.Content = itemGrid;
            return itemView;
        }

        /// <summary>
        /// Page resources are checked first, so a page key hides an application key of the same
        /// name. If neither holds the key, the application dictionary indexer throws
        /// KeyNotFoundException.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// For example, (1, 20, 35) gives a grid that sits in its parent's row 1 with its own rows
        /// of 20 and 35. With no heights, it gets no row definitions.
        /// </summary>
        private static Grid CreateHeadlessGrid(int row, params double[] rowHeights)
        {
            var grid = new Grid { RowSpacing = 0, Padding = new Thickness(0), Margin = new Thickness(0) };
            Grid.SetRow(grid, row);
            CompressedLayout.SetIsHeadless(grid, true);
            foreach (var height in rowHeights)
                grid.RowDefinitions.Add(new RowDefinition { Height = height });
            return grid;
        }

        /// <summary>
        /// Columns are appended, so calling this twice on one grid adds to the existing
        /// definitions.
        /// </summary>
        private static void AddColumns(Grid grid, params double[] widths)
        {
            foreach (var width in widths)
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = width });
        }

        /// <summary>
        /// The label goes in row 0 of its grid at the given column. The two stock triggers override
        /// its colour: red when InSufficientStockFlg matches "True", midnight blue when it matches
        /// "False".
        /// </summary>
        private static Label CreateInfoLabel(int column, TextAlignment alignment)
        {
            var label = new Label
            {
                HorizontalTextAlignment = alignment,
                LineBreakMode = LineBreakMode.NoWrap,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                TextColor = Color.MidnightBlue
            };
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, column);
            label.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
            label.Triggers.Add(CreateStockTrigger("True", Color.Red));
            label.Triggers.Add(CreateStockTrigger("False", Color.MidnightBlue));
            return label;
        }

        /// <summary>
        /// Returns one trigger that sets the label's text colour while InSufficientStockFlg equals
        /// the given value.
        /// </summary>
        private static DataTrigger CreateStockTrigger(string value, Color color)
        {
            var trigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("InSufficientStockFlg", BindingMode.OneWay),
                Value = value
            };
            trigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = color });
            return trigger;
        }
    }
}
