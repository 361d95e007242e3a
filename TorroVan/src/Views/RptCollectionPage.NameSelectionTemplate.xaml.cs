/*
 * Builds, on demand, the row template for a list of selectable names. Each row is a white swipe
 * container holding a two-column grid, with the bound name on the left and a check box on the
 * right. Visual states recolour the row when the list marks it selected. The check box writes back
 * to the item's IsSelected and calls the page's filter handler on each change.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

using TelmeVel;


namespace TorroVan.Views
{
    public partial class RptCollectionPage : ContentPage
    {
        private DataTemplate CreateNameSelectionTemplate()
        {
            // The factory runs once for each row that is created, so every row gets its own
            // states, grid and handler subscription.
            return new DataTemplate(() =>
            {
                var swipeView = new SwipeView { BackgroundColor = Color.White };

                var commonStates = new VisualStateGroup { Name = "CommonStates" };

                var normalState = new VisualState { Name = "Normal" };
                normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
                commonStates.States.Add(normalState);

                object selectedColor;
                // Page resources are checked first and application resources are the fallback; if
                // neither has the key, selectedColor ends up null.
                if (!Resources.TryGetValue("Yellow1", out selectedColor))
                    Application.Current.Resources.TryGetValue("Yellow1", out selectedColor);

                var selectedState = new VisualState { Name = "Selected" };
                selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = selectedColor });
                commonStates.States.Add(selectedState);

                VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

                var grid = new Grid
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    RowSpacing = 0
                };
                // Fixed sizes give a single row 30 units high, 300 units wide in total (200 +
                // 100).
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(200) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });

                var nameLabel = new Label
                {
                    Margin = new Thickness(0),
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.MidnightBlue,
                    FontSize = 18
                };
                Grid.SetColumn(nameLabel, 0);
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name", BindingMode.OneWay));
                grid.Children.Add(nameLabel);

                var selectionCheckBox = new CheckBox { Margin = new Thickness(0) };
                Grid.SetColumn(selectionCheckBox, 1);
                // With a two-way binding, ticking the box sets IsSelected, and item changes show
                // in the box; CheckedChanged fires in both cases.
                selectionCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelected", BindingMode.TwoWay));
                selectionCheckBox.CheckedChanged += Filter_CheckedChanged;
                grid.Children.Add(selectionCheckBox);

                swipeView.Content = grid;
                return swipeView;
            });
        }
    }
}
