/*
 * Builds a stock-transaction list row in code: a white SwipeView holding a one-row, five-column
 * grid of small midnight-blue labels bound to date, name, inward quantity, outward quantity and
 * balance. When the row enters the Selected state, its background switches to the "Yellow1"
 * resource. LoadDataTemplate assembles the row, CreateLabel makes each cell, and
 * FindStaticResource looks up the highlight color first in parentValues, then in application
 * resources. Each call returns a new view tree.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
	public partial class RptStockPage : ContentPage
	{
		private sealed partial class hi
		{
			internal object LoadDataTemplate()
			{
				var swipeView = new SwipeView { BackgroundColor = Color.White };

				// Visual states must be added to a group named CommonStates with the names Normal
				// and Selected, or the visual state manager won't apply them when the row is
				// selected.
				var commonStates = new VisualStateGroup { Name = "CommonStates" };
				var normalState = new VisualState { Name = "Normal" };
				normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
				commonStates.States.Add(normalState);
				var selectedState = new VisualState { Name = "Selected" };
				// The highlight color is looked up on every call, so a missing key throws here and
				// no row is built.
				selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindStaticResource("Yellow1") });
				commonStates.States.Add(selectedState);
				VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

				var grid = new Grid
				{
					Margin = new Thickness(0),
					Padding = new Thickness(0),
					RowSpacing = 0
				};
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
				// Column widths total 305 units (65+90+50+50+50), and the single row is fixed at
				// 20 units high.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(65) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(90) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });

				grid.Children.Add(CreateLabel(0, TextAlignment.Start, "TranDate"));
				grid.Children.Add(CreateLabel(1, TextAlignment.Start, "TranName"));
				// Quantity and balance columns are end-aligned so their digits line up.
				grid.Children.Add(CreateLabel(2, TextAlignment.End, "InwardQty"));
				grid.Children.Add(CreateLabel(3, TextAlignment.End, "OutwardQty"));
				grid.Children.Add(CreateLabel(4, TextAlignment.End, "Balance"));

				swipeView.Content = grid;
				return swipeView;
			}

			private static Label CreateLabel(int column, TextAlignment alignment, string path)
			{
				var label = new Label
				{
					Margin = new Thickness(0),
					HorizontalTextAlignment = alignment,
					TextColor = Color.MidnightBlue,
					FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
				};
				Grid.SetColumn(label, column);
				// The binding has no source, so it resolves the path against the inherited
				// BindingContext of the row.
				label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
				return label;
			}

			private object FindStaticResource(string key)
			{
				// Entries are searched in order, so an earlier provider's value wins over later
				// ones and over the application's.
				foreach (var parent in parentValues)
				{
					if (parent is IResourcesProvider provider && provider.IsResourcesCreated && provider.Resources.TryGetValue(key, out var value))
						return value;
				}
				if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
					return appValue;
				// The exception message names the missing key.
				throw new XamlParseException($"StaticResource not found for key {key}", new XmlLineInfo(307, 96));
			}
		}
	}
}
