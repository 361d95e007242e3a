/*
 * Builds the row template for a selectable list of named items. Each row is a white SwipeView that
 * turns the "Yellow1" resource colour when it is in the Selected visual state. Inside the
 * SwipeView, a one-row grid shows the item's Name beside a checkbox that is two-way bound to the
 * item's IsSelected.
 */
using Xamarin.Forms;

namespace TorroVan.Views {
    public partial class StkTransferInItemSearchPage : global::Xamarin.Forms.ContentPage {
        private DataTemplate CreateSelectionItemTemplate() {
            // The factory runs once for each row it creates, so every row gets its own views and
            // visual-state objects.
            return new DataTemplate(() => {
                var swipeView = new SwipeView { BackgroundColor = Color.White };

                var commonStates = new VisualStateGroup { Name = "CommonStates" };
                var normalState = new VisualState { Name = "Normal" };
                normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
                commonStates.States.Add(normalState);

                object selectedColor;
                // Page resources are searched first, then application resources; the application
                // lookup is skipped when no current application exists.
                if (!Resources.TryGetValue("Yellow1", out selectedColor) && Application.Current != null)
                    Application.Current.Resources.TryGetValue("Yellow1", out selectedColor);
                var selectedState = new VisualState { Name = "Selected" };
                selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = selectedColor });
                commonStates.States.Add(selectedState);

                // "Normal" and "Selected" within "CommonStates" are the state names the framework
                // switches between as selection changes.
                VisualStateManager.SetVisualStateGroups(swipeView, new VisualStateGroupList { commonStates });

                var grid = new Grid {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    RowSpacing = 0
                };
                // A headless grid only positions its children and is not rendered as its own
                // native view.
                CompressedLayout.SetIsHeadless(grid, true);
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(200) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });

                var nameLabel = new Label {
                    Margin = new Thickness(0),
                    HorizontalTextAlignment = TextAlignment.Start,
                    TextColor = Color.MidnightBlue,
                    FontSize = 18
                };
                Grid.SetColumn(nameLabel, 0);
                nameLabel.SetBinding(Label.TextProperty, new Binding("Name", BindingMode.OneWay));
                grid.Children.Add(nameLabel);

                var selectedCheckBox = new CheckBox { Margin = new Thickness(0) };
                Grid.SetColumn(selectedCheckBox, 1);
                // TwoWay binding means ticking the box writes IsSelected back to the bound item.
                selectedCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelected", BindingMode.TwoWay));
                grid.Children.Add(selectedCheckBox);

                swipeView.Content = grid;
                return swipeView;
            });
        }
    }
}
