/*
 * Builds, in code, the item template for a selectable list: each item is a white SwipeView holding
 * a grid with a name label and a checkbox bound to the item's Name and IsSelected. A "Selected"
 * visual state turns the background to a colour found by FindStaticResource, which looks in the
 * page's resources before the application's. The template's factory builds new views and a new
 * state group each time it creates content.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan;
using TorroVan.ViewModels;
using CyveZo;
using static TorroVan.App;

namespace TorroVan.Views
{
    public partial class RptStockPage : ContentPage
    {
        private DataTemplate CreateSelectionItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var swipeView = new SwipeView
                {
                    BackgroundColor = Color.White
                };

                // The group and state names must match the standard names the framework applies,
                // or these setters never take effect.
                var commonStates = new VisualStateGroup { Name = "CommonStates" };

                var normalState = new VisualState { Name = "Normal" };
                normalState.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = Color.White
                });
                commonStates.States.Add(normalState);

                var selectedState = new VisualState { Name = "Selected" };
                selectedState.Setters.Add(new Setter
                {
                    Property = VisualElement.BackgroundColorProperty,
                    Value = FindStaticResource("Yellow1")
                });
                commonStates.States.Add(selectedState);

                VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

                var grid = new Grid
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    RowSpacing = 0
                };
                // Fixed sizes give one 30-unit row and two columns, 200 plus 100, so each item is
                // 300 units wide.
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
                nameLabel.SetBinding(Label.TextProperty,
                    new Binding(nameof(GetInv_Name_Id_ListType_WithSelectionFlag_Extension.Name), BindingMode.OneWay));
                Grid.SetColumn(nameLabel, 0);
                grid.Children.Add(nameLabel);

                var selectionCheckBox = new CheckBox
                {
                    Margin = new Thickness(0)
                };
                // TwoWay writes a tick straight back to the item's IsSelected, apart from the
                // visual Selected state.
                selectionCheckBox.SetBinding(CheckBox.IsCheckedProperty,
                    new Binding(nameof(GetInv_Name_Id_ListType_WithSelectionFlag_Extension.IsSelected), BindingMode.TwoWay));
                Grid.SetColumn(selectionCheckBox, 1);
                grid.Children.Add(selectionCheckBox);

                swipeView.Content = grid;
                return swipeView;
            });
        }

        private object FindStaticResource(string key)
        {
            // A page key hides an application key of the same name; null comes back when neither
            // holds it.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
