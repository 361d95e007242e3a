/*
 * Builds the billing start page, whose tap and menu handlers each push another page onto the
 * navigation stack, and lays out one receipt list row in code. The row is a swipe view that turns
 * to a highlight colour when selected. Inside it, a stack layout's background turns green through
 * triggers bound to IsCash, and a single-row, five-column grid holds bound labels, a two-way
 * IsCash checkbox and a double-tap handler.
 */
using TorroVan.Models;
using TorroVan.ViewModels;
using CyveZo;
using Newtonsoft.Json;
using System;
using System.IO.Compression;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class POSBillingStartPage : TabbedPage
    {
		#region Constructor
        public POSBillingStartPage()
		{
			InitializeComponent();
		}
		#endregion
		#region AddOrEditBill Tapped
		/// <summary>
		/// The tap here and the menu item below open the same sales page, so both ways in lead to
		/// one screen.
		/// </summary>
		void PlAddOrEditBill_Tapped(System.Object sender, System.EventArgs e)
		{
			Navigation.PushAsync(new SalesDataType());
		}
		#endregion
		#region Menu Item command

		void MnuAddOrEditBill_Clicked(System.Object sender, System.EventArgs e)
		{
			Navigation.PushAsync(new SalesDataType());
		}

		void MniAddReceipts_Clicked(System.Object sender, System.EventArgs e)
		{
			Navigation.PushAsync(new PageCustomerReceivable());
		}

		void MnuReprintReceiptBill_Clicked(System.Object sender, System.EventArgs e)
		{
			Navigation.PushAsync(new ReceiptsHistoryCustWise());
		}
		#endregion

		#region Receipt list item template
		/// <summary>
		/// The returned view reads every value through bindings to its binding context, so a single
		/// tree serves any receipt item that has VchNo, RcptDate, RecAmt, IsCash and ChequeDate.
		/// </summary>
		private View LoadReceiptListItemTemplate()
		{
			var swipeView = new SwipeView { BackgroundColor = Color.White };

			// The state names follow the visual state manager's conventions, which switch the
			// swipe view to Selected when its item is picked in a list.
			var commonStates = new VisualStateGroup { Name = "CommonStates" };
			commonStates.States.Add(new VisualState { Name = "Normal" });
			var selectedState = new VisualState { Name = "Selected" };
			selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = GetResourceValue("Yellow1") });
			commonStates.States.Add(selectedState);
			VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

			var stackLayout = new StackLayout { Padding = new Thickness(0) };

			var cashTrigger = new DataTrigger(typeof(StackLayout)) { Binding = new Binding("IsCash", BindingMode.OneWay), Value = "True" };
			cashTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = GetResourceValue("GreenLite2") });
			stackLayout.Triggers.Add(cashTrigger);

			// This trigger has the same condition as the one above, so both react to an IsCash
			// value of True.
			var cashHighlightTrigger = new DataTrigger(typeof(StackLayout)) { Binding = new Binding("IsCash", BindingMode.OneWay), Value = "True" };
			cashHighlightTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = GetResourceValue("GreenLite1") });
			stackLayout.Triggers.Add(cashHighlightTrigger);

			// Fixed widths of 65, 70, 65, 70 and 65 give a row 335 units wide. The single 30-unit
			// row fixes the item height.
			var grid = new Grid
			{
				RowSpacing = 0,
				ColumnSpacing = 0,
				RowDefinitions = { new RowDefinition { Height = 30 } },
				ColumnDefinitions =
				{
					new ColumnDefinition { Width = 65 },
					new ColumnDefinition { Width = 70 },
					new ColumnDefinition { Width = 65 },
					new ColumnDefinition { Width = 70 },
					new ColumnDefinition { Width = 65 }
				}
			};

			// A double tap, not a single one, runs TapGestureReceiptList_Tapped, so a single tap
			// does not fire this handler.
			var tapGesture = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
			tapGesture.Tapped += TapGestureReceiptList_Tapped;
			grid.GestureRecognizers.Add(tapGesture);

			grid.Children.Add(CreateReceiptLabel("VchNo", 0, TextAlignment.Start));
			grid.Children.Add(CreateReceiptLabel("RcptDate", 1, TextAlignment.Start));
			grid.Children.Add(CreateReceiptLabel("RecAmt", 2, TextAlignment.End));

			var chkIsCash = new CheckBox { VerticalOptions = LayoutOptions.Center, Margin = new Thickness(5) };
			Grid.SetRow(chkIsCash, 0);
			Grid.SetColumn(chkIsCash, 3);
			// Two-way binding writes a checkbox change back to the item's IsCash, and that change
			// also drives the background triggers.
			chkIsCash.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsCash", BindingMode.TwoWay));
			grid.Children.Add(chkIsCash);

			grid.Children.Add(CreateReceiptLabel("ChequeDate", 4, TextAlignment.End));

			stackLayout.Children.Add(grid);
			swipeView.Content = stackLayout;
			return swipeView;
		}

		private Label CreateReceiptLabel(string path, int column, TextAlignment alignment)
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
			// FontSize and TextColor are set after the dynamic style, and local values take
			// precedence over style setters, so these two always override the style.
			label.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
			label.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
			label.TextColor = Color.MidnightBlue;
			return label;
		}

		/// <summary>
		/// Looks in the page's own resources first, then falls back to the application's. If no
		/// application is current, the result is null.
		/// </summary>
		private object GetResourceValue(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out object value))
				return value;
			return Application.Current?.Resources[key];
		}
		#endregion
	}
}
