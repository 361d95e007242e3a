/*
 * Builds in code the visual tree for one row of the stock report: a SwipeView wrapping a grid of
 * four one-way-bound labels for ItemName, LastMRP, Stock and PendingOrderQty. The SwipeView turns
 * the "Yellow1" colour when in the Selected state. The outer grid turns PeachPuff through a data
 * trigger on StkFlg, and a double tap on it calls TapGestureReportDataList_Tapped. Bindings
 * resolve against whatever BindingContext each row receives.
 */
using TorroVan.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CyveZo;

namespace TorroVan.Views
{
	public partial class RptStockPage : ContentPage
	{
		/// <summary>
		/// Every call creates new view objects, so no element is shared between rows. The SwipeView
		/// is returned typed as object.
		/// </summary>
		private object LoadReportItemTemplate()
		{
			SwipeView reportItemSwipeView = new SwipeView
			{
				BackgroundColor = Color.White
			};

			#region VisualStateManager Code
			// VisualStateManager matches groups and states by name, so "CommonStates", "Normal"
			// and "Selected" must be spelled exactly. The empty Normal state lets the background
			// setter be undone when selection leaves the row.
			VisualStateGroup commonStates = new VisualStateGroup { Name = "CommonStates" };
			VisualState viewNormal = new VisualState { Name = "Normal" };

			commonStates.States.Add(viewNormal);

			VisualState viewSelected = new VisualState { Name = "Selected" };
			// The page's own Resources are checked first. If "Yellow1" is absent there, the
			// Application.Current.Resources indexer is used, which throws KeyNotFoundException if
			// the key is missing there too.
			Setter viewBackgroundColorSetter = new Setter
			{
				Property = VisualElement.BackgroundColorProperty,
				Value = Resources.TryGetValue("Yellow1", out object yellowResource) ? yellowResource : Application.Current.Resources["Yellow1"]
			};

			viewSelected.Setters.Add(viewBackgroundColorSetter);
			commonStates.States.Add(viewSelected);
			VisualStateManager.GetVisualStateGroups(reportItemSwipeView).Add(commonStates);
			#endregion

			Grid dataDisplayItemGrid = new Grid
			{
				Padding = new Thickness(0)
			};
			// Declare row height and add to Grid RowDefinitions collection
			RowDefinition rowDef = new RowDefinition();
			// "20" converts to an absolute 20-unit height. The ?? fallback, a default GridLength,
			// would be an absolute length of 0.
			rowDef.Height = new GridLengthTypeConverter().ConvertFromInvariantString("20") as GridLength? ?? new GridLength();
			dataDisplayItemGrid.RowDefinitions.Add(rowDef);

			// This trigger colours the inner Grid, while the Selected state colours the SwipeView.
			// A flagged row therefore shows PeachPuff on the grid layer regardless of selection.
			DataTrigger dataGenerateTrigger = new DataTrigger(typeof(Grid))
			{
				Binding = new Binding("StkFlg", BindingMode.OneWay),
				Value = "True"
			};
			dataGenerateTrigger.Setters.Add(new Setter() { Property = VisualElement.BackgroundColorProperty, Value = Color.PeachPuff });
			dataDisplayItemGrid.Triggers.Add(dataGenerateTrigger);

			// Add tap gesture handler
			TapGestureRecognizer tapGestureReportDataList = new TapGestureRecognizer();
			// Single taps do not reach the handler; only a double tap on the row's grid fires it.
			tapGestureReportDataList.NumberOfTapsRequired = 2;
			tapGestureReportDataList.Tapped += TapGestureReportDataList_Tapped;
			dataDisplayItemGrid.GestureRecognizers.Add(tapGestureReportDataList);

			Grid intDatasGrid = new Grid();
			intDatasGrid.RowSpacing = 0;
			intDatasGrid.ColumnSpacing = 3;

			// Declare row height and add to grid
			rowDef = new RowDefinition();
			rowDef.Height = new GridLengthTypeConverter().ConvertFromInvariantString("20") as GridLength? ?? new GridLength();
			intDatasGrid.RowDefinitions.Add(rowDef);
			// Declare column width and add to grid
			ColumnDefinition colDef = new ColumnDefinition();
			// Widths are 150, 60, 60 and 60 with ColumnSpacing 3 between the four columns. The row
			// content is 150 + 3 × 60 + 3 × 3 = 339 units wide.
			colDef.Width = new GridLengthTypeConverter().ConvertFromInvariantString("150") as GridLength? ?? new GridLength();
			intDatasGrid.ColumnDefinitions.Add(colDef);
			// Declare column width and add to grid
			colDef = new ColumnDefinition();
			colDef.Width = new GridLengthTypeConverter().ConvertFromInvariantString("60") as GridLength? ?? new GridLength();
			intDatasGrid.ColumnDefinitions.Add(colDef);
			// Declare column width and add to grid
			colDef = new ColumnDefinition();
			colDef.Width = new GridLengthTypeConverter().ConvertFromInvariantString("60") as GridLength? ?? new GridLength();
			intDatasGrid.ColumnDefinitions.Add(colDef);
			// Declare column width and add to grid
			colDef = new ColumnDefinition();
			colDef.Width = new GridLengthTypeConverter().ConvertFromInvariantString("60") as GridLength? ?? new GridLength();
			intDatasGrid.ColumnDefinitions.Add(colDef);

			// Column 0
			Label labelITEMNAME = new Label
			{
				FontSize = (double) new FontSizeConverter().ConvertFromInvariantString("Body"),
				TextColor = Color.MidnightBlue
			};
			labelITEMNAME.SetValue(Grid.RowProperty, 0);
			labelITEMNAME.SetValue(Grid.ColumnProperty, 0);
			// The name column is start-aligned, while the three numeric columns are end-aligned so
			// their values line up on the right.
			labelITEMNAME.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("Start"));
			labelITEMNAME.SetBinding(Label.TextProperty, new Binding("ItemName", BindingMode.OneWay));
			// NoWrap keeps each value on one line inside the fixed 20-unit row, so long values are
			// cut off instead of growing the row.
			labelITEMNAME.LineBreakMode = LineBreakMode.NoWrap;
			// A dynamic resource picks up later replacements of "ListItemTextStyle". The FontSize
			// and TextColor set directly on the label take precedence over the same properties in
			// that style.
			labelITEMNAME.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
			intDatasGrid.Children.Add(labelITEMNAME);

			// Column 1
			Label labelLASTMRP = new Label
			{
				FontSize = (double) new FontSizeConverter().ConvertFromInvariantString("Body"),
				TextColor = Color.MidnightBlue
			};
			labelLASTMRP.SetValue(Grid.RowProperty, 0);
			labelLASTMRP.SetValue(Grid.ColumnProperty, 1);
			labelLASTMRP.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("End"));
			labelLASTMRP.SetBinding(Label.TextProperty, new Binding("LastMRP", BindingMode.OneWay));
			labelLASTMRP.LineBreakMode = LineBreakMode.NoWrap;
			labelLASTMRP.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
			intDatasGrid.Children.Add(labelLASTMRP);

			// Column 2
			Label labelSTOCK = new Label
			{
				FontSize = (double) new FontSizeConverter().ConvertFromInvariantString("Body"),
				TextColor = Color.MidnightBlue
			};
			labelSTOCK.SetValue(Grid.RowProperty, 0);
			labelSTOCK.SetValue(Grid.ColumnProperty, 2);
			labelSTOCK.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("End"));
			labelSTOCK.SetBinding(Label.TextProperty, new Binding("Stock", BindingMode.OneWay));
			labelSTOCK.LineBreakMode = LineBreakMode.NoWrap;
			labelSTOCK.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
			intDatasGrid.Children.Add(labelSTOCK);

			// Column 3
			Label labelPENDINGORDERQTY = new Label
			{
				FontSize = (double) new FontSizeConverter().ConvertFromInvariantString("Body"),
				TextColor = Color.MidnightBlue
			};
			labelPENDINGORDERQTY.SetValue(Grid.RowProperty, 0);
			labelPENDINGORDERQTY.SetValue(Grid.ColumnProperty, 3);
			labelPENDINGORDERQTY.SetValue(Label.HorizontalTextAlignmentProperty, new TextAlignmentConverter().ConvertFromInvariantString("End"));
			labelPENDINGORDERQTY.SetBinding(Label.TextProperty, new Binding("PendingOrderQty", BindingMode.OneWay));
			labelPENDINGORDERQTY.LineBreakMode = LineBreakMode.NoWrap;
			labelPENDINGORDERQTY.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
			intDatasGrid.Children.Add(labelPENDINGORDERQTY);

			// Added without row or column, the inner grid lands in row 0, column 0 of the outer
			// grid.
			dataDisplayItemGrid.Children.Add(intDatasGrid);
			// Setting ContentProperty is the same as assigning Content, so the outer grid becomes
			// the SwipeView's single child.
			reportItemSwipeView.SetValue(ContentView.ContentProperty, dataDisplayItemGrid);
			return reportItemSwipeView;
		}
	}
}
