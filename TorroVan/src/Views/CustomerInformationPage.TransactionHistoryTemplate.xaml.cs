/*
 * Builds the row template for a list of account transactions. Each row is a SwipeView whose
 * background switches from white to a resource color when selected. It holds a five-column grid of
 * labels bound one-way to the row item's date, name, debit, credit and balance values. Colors are
 * looked up in the page's resources first, then the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
	public partial class CustomerInformationPage : ContentPage
	{
		private DataTemplate CreateOrderHistoryItemTemplate()
		{
			// The factory runs once per realized row, so every row gets its own SwipeView, state
			// group and labels.
			return new DataTemplate(() =>
			{
				var swipeView = new SwipeView { BackgroundColor = Color.White };

				var commonStates = new VisualStateGroup { Name = "CommonStates" };
				var normalState = new VisualState { Name = "Normal" };
				normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
				commonStates.States.Add(normalState);
				var selectedState = new VisualState { Name = "Selected" };
				// "Yellow1" is resolved each time a row is built.
				selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindHistoryResource("Yellow1") });
				commonStates.States.Add(selectedState);
				// Normal restores white when a row is deselected; without it the Selected color
				// would stay.
				VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

				var grid = new Grid
				{
					Margin = new Thickness(0),
					Padding = new Thickness(0),
					RowSpacing = 0.0,
					ColumnSpacing = 0.0
				};
				// The date column is fixed at 70 units; the four star columns split the remaining
				// width equally.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

				grid.Children.Add(CreateHistoryCell("TranDate", 0, TextAlignment.Start));
				grid.Children.Add(CreateHistoryCell("TranName", 1, TextAlignment.Start));
				// Amount columns align to the end so figures line up on the right.
				grid.Children.Add(CreateHistoryCell("DebitAmount", 2, TextAlignment.End));
				grid.Children.Add(CreateHistoryCell("CreditAmount", 3, TextAlignment.End));
				grid.Children.Add(CreateHistoryCell("Balance", 4, TextAlignment.End));

				swipeView.Content = grid;
				return swipeView;
			});
		}

		private static Label CreateHistoryCell(string path, int column, TextAlignment alignment)
		{
			var label = new Label
			{
				Margin = new Thickness(0),
				HorizontalTextAlignment = alignment,
				TextColor = Color.MidnightBlue
			};
			Grid.SetColumn(label, column);
			// Binds against the row's binding context, so the path must match a property name on
			// the list item.
			label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
			return label;
		}

		private object FindHistoryResource(string key)
		{
			object value;
			if (Resources != null && Resources.TryGetValue(key, out value))
			{
				return value;
			}
			// Falls back to application-wide resources when the page lacks the key.
			if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
			{
				return value;
			}
			// A missing key yields null, which becomes the Selected setter's value.
			return null;
		}
	}
}
