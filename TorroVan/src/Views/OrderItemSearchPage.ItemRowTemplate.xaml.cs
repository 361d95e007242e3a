/*
 * Builds in code the row shown for each item of the order item search list: a SwipeView around a
 * two-row Grid with a header (item name, maximum quantity) and a detail area (stock, MRP, price,
 * ordered quantity, unit picker, quantity stepper). Every shown value comes from bindings on the
 * row's binding context, so the data item must expose the bound property names such as ItemName,
 * MaxQty, StockBalance, OrderQty, InCurrentOrder and InSufficientStockFlg. The static helpers give
 * the small labels a shared style and stock-based text colours. FindStaticResource fetches colours
 * while the row is being built. The double-tap, stepper and unit picker events go to the page
 * handlers TapGestureRecognizer_Tapped, QuantityIncrementDecrement_ValueChanged and
 * Unit_SelectedIndexChanged.
 */
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TorroVan.ViewModels;
using CyveZo;
using TelmeVel.DataModels;
using System.Net.NetworkInformation;

namespace TorroVan.Views
{
    public partial class OrderItemSearchPage : ContentPage
    {
		#region ResourceManagers
		#endregion

		#region Properties

		#endregion


		// Builds the row shown for each item in the search result list.
		internal object LoadDataTemplate()
		{
			var swipeView = new SwipeView { BackgroundColor = Color.White };

			// The group and state names must match the ones Xamarin.Forms applies on selection. A
			// misspelled name would leave the selected row's background unchanged.
			var commonStates = new VisualStateGroup { Name = "CommonStates" };
			var normalState = new VisualState { Name = "Normal" };
			normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
			commonStates.States.Add(normalState);
			var selectedState = new VisualState { Name = "Selected" };
			// The resource is resolved once, when the row is built. A missing "Yellow1" key makes
			// FindStaticResource throw KeyNotFoundException here, not when the row is selected.
			selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindStaticResource("Yellow1") });
			commonStates.States.Add(selectedState);
			VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

			var itemGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0, Padding = new Thickness(5) };
			// This grid must stay a real, non-headless layout. It carries a background trigger and
			// a gesture recognizer, and a headless layout is left out of the native view tree, so
			// neither would work.
			CompressedLayout.SetIsHeadless(itemGrid, false);
			itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(16) });
			itemGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(65) });

			// When InCurrentOrder is true, the grid turns GreenLite2. When it is false, the setter
			// is removed and the grid's background reverts, so the SwipeView's white or Yellow1
			// shows through.
			var inOrderTrigger = new DataTrigger(typeof(Grid))
			{
				Binding = new Binding("InCurrentOrder", BindingMode.OneWay),
				Value = true
			};
			inOrderTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindStaticResource("GreenLite2") });
			itemGrid.Triggers.Add(inOrderTrigger);

			// Needs two taps; a single tap does not raise TapGestureRecognizer_Tapped.
			var doubleTap = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
			doubleTap.Tapped += TapGestureRecognizer_Tapped;
			itemGrid.GestureRecognizers.Add(doubleTap);

			// Item name and maximum quantity
			var headerGrid = new Grid { RowSpacing = 0, ColumnSpacing = 0, Padding = new Thickness(0), Margin = new Thickness(0) };
			Grid.SetRow(headerGrid, 0);
			// The inner grids can be headless because they have no background, trigger or gesture
			// of their own.
			CompressedLayout.SetIsHeadless(headerGrid, true);
			headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(25) });
			// Fixed column widths of 275 + 40 + 50 give a header 365 units wide.
			headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(275) });
			headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(40) });
			headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });

			var itemNameLabel = new Label
			{
				Padding = new Thickness(0),
				Margin = new Thickness(0),
				LineBreakMode = LineBreakMode.NoWrap,
				FontAttributes = FontAttributes.Bold,
				TextColor = Color.MidnightBlue
			};
			Grid.SetRow(itemNameLabel, 0);
			Grid.SetColumn(itemNameLabel, 0);
			itemNameLabel.SetBinding(Label.TextProperty, new Binding("ItemName", BindingMode.OneWay));
			itemNameLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
			// The font size is set locally after the dynamic style, and a local value overrides a
			// style setter, so this size wins over any size in ListItemTextStyle.
			itemNameLabel.FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label));
			headerGrid.Children.Add(itemNameLabel);

			var maxQtyCaptionLabel = new Label
			{
				Padding = new Thickness(0),
				Margin = new Thickness(0),
				Text = "MQty :",
				LineBreakMode = LineBreakMode.NoWrap,
				TextColor = Color.MidnightBlue
			};
			Grid.SetRow(maxQtyCaptionLabel, 0);
			Grid.SetColumn(maxQtyCaptionLabel, 1);
			maxQtyCaptionLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
			maxQtyCaptionLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
			headerGrid.Children.Add(maxQtyCaptionLabel);

			var maxQtyLabel = new Label
			{
				Padding = new Thickness(0),
				Margin = new Thickness(0),
				HorizontalTextAlignment = TextAlignment.Start,
				LineBreakMode = LineBreakMode.NoWrap,
				TextColor = Color.MidnightBlue
			};
			Grid.SetRow(maxQtyLabel, 0);
			Grid.SetColumn(maxQtyLabel, 2);
			maxQtyLabel.SetBinding(Label.TextProperty, new Binding("MaxQty", BindingMode.OneWay));
			maxQtyLabel.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
			maxQtyLabel.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
			headerGrid.Children.Add(maxQtyLabel);

			itemGrid.Children.Add(headerGrid);

			var detailGrid = new Grid { RowSpacing = 0, Padding = new Thickness(0), Margin = new Thickness(0) };
			Grid.SetRow(detailGrid, 1);
			CompressedLayout.SetIsHeadless(detailGrid, true);
			detailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
			detailGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });

			// Stock, MRP and price
			var priceGrid = new Grid { RowSpacing = 0, Padding = new Thickness(0), Margin = new Thickness(0) };
			Grid.SetRow(priceGrid, 0);
			CompressedLayout.SetIsHeadless(priceGrid, true);
			priceGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
			// Six columns alternate caption (45) and value (50): Stock, MRP and Price pairs, 285
			// units in total.
			priceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45) });
			priceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
			priceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45) });
			priceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
			priceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45) });
			priceGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });

			// CreateDetailLabel puts the label in row 0 and the given column of whichever grid it
			// is added to.
			var stockCaptionLabel = CreateDetailLabel(0, TextAlignment.Start);
			stockCaptionLabel.Text = "Stock :";
			AddStockTriggers(stockCaptionLabel);
			priceGrid.Children.Add(stockCaptionLabel);

			var stockLabel = CreateDetailLabel(1, TextAlignment.End);
			stockLabel.SetBinding(Label.TextProperty, new Binding("StockBalance", BindingMode.OneWay));
			AddStockTriggers(stockLabel);
			priceGrid.Children.Add(stockLabel);

			var mrpCaptionLabel = CreateDetailLabel(2, TextAlignment.Start);
			mrpCaptionLabel.Text = "MRP :";
			AddStockTriggers(mrpCaptionLabel);
			priceGrid.Children.Add(mrpCaptionLabel);

			var mrpLabel = CreateDetailLabel(3, TextAlignment.End);
			mrpLabel.SetBinding(Label.TextProperty, new Binding("Mrp", BindingMode.OneWay));
			AddStockTriggers(mrpLabel);
			priceGrid.Children.Add(mrpLabel);

			var priceCaptionLabel = CreateDetailLabel(4, TextAlignment.Start);
			priceCaptionLabel.Text = "Price :";
			AddStockTriggers(priceCaptionLabel);
			priceGrid.Children.Add(priceCaptionLabel);

			var priceLabel = CreateDetailLabel(5, TextAlignment.End);
			priceLabel.SetBinding(Label.TextProperty, new Binding("SelRate", BindingMode.OneWay));
			AddStockTriggers(priceLabel);
			priceGrid.Children.Add(priceLabel);

			detailGrid.Children.Add(priceGrid);

			// Ordered quantity, unit and quantity stepper
			var orderGrid = new Grid { RowSpacing = 0, Padding = new Thickness(0), Margin = new Thickness(0) };
			Grid.SetRow(orderGrid, 1);
			CompressedLayout.SetIsHeadless(orderGrid, true);
			orderGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });
			// Columns: 0 order caption, 1 ordered quantity, 2 unit picker, 3 stepper (180 wide).
			orderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(45) });
			orderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
			orderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
			orderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(180) });

			var quantityStepper = new Stepper();
			Grid.SetRow(quantityStepper, 0);
			Grid.SetColumn(quantityStepper, 3);
			// The TwoWay binding writes stepper changes back to OrderQty. ValueChanged fires on
			// every change of Value, including one pushed from OrderQty by the binding, so the
			// handler also runs then.
			quantityStepper.SetBinding(Stepper.ValueProperty, new Binding("OrderQty", BindingMode.TwoWay));
			quantityStepper.Minimum = 0;
			// The allowed range is 0 to 10,000,000 in steps of 1. The minimum of 0 means a value
			// can never be decremented below zero.
			quantityStepper.Maximum = 10000000;
			quantityStepper.Increment = 1;
			quantityStepper.HorizontalOptions = LayoutOptions.Center;
			quantityStepper.VerticalOptions = LayoutOptions.CenterAndExpand;
			quantityStepper.ValueChanged += QuantityIncrementDecrement_ValueChanged;
			orderGrid.Children.Add(quantityStepper);

			var unitPicker = new Picker { Title = "Unit" };
			Grid.SetRow(unitPicker, 0);
			Grid.SetColumn(unitPicker, 2);
			unitPicker.SetBinding(Picker.ItemsSourceProperty, new Binding("InputUnitList", BindingMode.OneWay));
			// ItemsSource is bound before SelectedItem, so the selected unit can be matched
			// against the item list. The TwoWay mode writes the user's choice to InputUnit.
			unitPicker.SetBinding(Picker.SelectedItemProperty, new Binding("InputUnit", BindingMode.TwoWay));
			unitPicker.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Picker));
			unitPicker.SelectedIndexChanged += Unit_SelectedIndexChanged;
			unitPicker.TextColor = Color.MidnightBlue;
			orderGrid.Children.Add(unitPicker);

			var orderCaptionLabel = CreateDetailLabel(0, TextAlignment.Start);
			orderCaptionLabel.Text = "Order :";
			// The caption and quantity show only while InCurrentOrder is true. This is the same
			// flag that drives the green row background.
			orderCaptionLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("InCurrentOrder"));
			AddStockTriggers(orderCaptionLabel);
			orderGrid.Children.Add(orderCaptionLabel);

			var orderQtyLabel = CreateDetailLabel(1, TextAlignment.End);
			orderQtyLabel.SetBinding(Label.TextProperty, new Binding("OrderQty", BindingMode.OneWay));
			orderQtyLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("InCurrentOrder"));
			AddStockTriggers(orderQtyLabel);
			orderGrid.Children.Add(orderQtyLabel);

			detailGrid.Children.Add(orderGrid);
			itemGrid.Children.Add(detailGrid);

			swipeView.Content = itemGrid;
			return swipeView;
		}

		/// <summary>
		/// Creates a small label with the shared style, placed in row 0. The font size is set after
		/// the style, so it overrides the style's size.
		/// </summary>
		private static Label CreateDetailLabel(int column, TextAlignment alignment)
		{
			var label = new Label
			{
				HorizontalTextAlignment = alignment,
				LineBreakMode = LineBreakMode.NoWrap,
				TextColor = Color.MidnightBlue
			};
			Grid.SetRow(label, 0);
			Grid.SetColumn(label, column);
			label.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
			label.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
			return label;
		}

		// Shows the text in red while the stock is insufficient.
		private static void AddStockTriggers(Label label)
		{
			// There are two triggers so the colour follows the flag both ways: true gives red, and
			// false sets MidnightBlue explicitly. When the flag is null or unset, neither matches
			// and the MidnightBlue set at creation stays.
			var insufficientTrigger = new DataTrigger(typeof(Label))
			{
				Binding = new Binding("InSufficientStockFlg", BindingMode.OneWay),
				Value = true
			};
			insufficientTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.Red });
			label.Triggers.Add(insufficientTrigger);

			var sufficientTrigger = new DataTrigger(typeof(Label))
			{
				Binding = new Binding("InSufficientStockFlg", BindingMode.OneWay),
				Value = false
			};
			sufficientTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.MidnightBlue });
			label.Triggers.Add(sufficientTrigger);
		}

		/// <summary>
		/// Looks in the page's resources first, then in the application's, and returns the first
		/// match. If neither has the key, it throws instead of returning null, so a wrong key fails
		/// while the row is being built.
		/// </summary>
		private object FindStaticResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out object value))
				return value;
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
				return value;
			throw new KeyNotFoundException($"StaticResource not found for key {key}");
		}
	}
}
