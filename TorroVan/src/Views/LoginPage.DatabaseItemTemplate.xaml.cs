/*
 * Builds the row template for a list of databases on the login page. Each row is a white SwipeView
 * whose background switches to the "Yellow1" resource when selected, holding a one-row grid with a
 * label bound to the item's company value. A double tap on a row calls DatabaseSelector_Tapped.
 * FindStaticResource supplies the selected colour.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan.ViewModels;
using Xamarin.Essentials;
using CyveZo;

namespace TorroVan.Views
{
    public partial class LoginPage : ContentPage
    {
        private DataTemplate CreateDatabaseItemTemplate()
        {
            // The factory lambda runs once per created row, so every row gets its own views, state
            // group and gesture recognizer.
            return new DataTemplate(() =>
            {
                var swipeView = new SwipeView { BackgroundColor = Color.White };

                var commonStates = new VisualStateGroup { Name = "CommonStates" };

                var normalState = new VisualState { Name = "Normal" };
                normalState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
                commonStates.States.Add(normalState);

                var selectedState = new VisualState { Name = "Selected" };
                // The colour is looked up as each row is built; if no dictionary holds "Yellow1",
                // the setter value is null.
                selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindStaticResource("Yellow1") });
                commonStates.States.Add(selectedState);

                // These states only take effect when the hosting list sets them by the names
                // "Normal" and "Selected".
                VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

                var grid = new Grid
                {
                    Margin = new Thickness(0),
                    Padding = new Thickness(0),
                    RowSpacing = 0
                };
                grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

                // The handler fires on two taps only, not on a single tap.
                var doubleTap = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
                doubleTap.Tapped += DatabaseSelector_Tapped;
                grid.GestureRecognizers.Add(doubleTap);

                var companyLabel = new Label();
                Grid.SetColumn(companyLabel, 0);
                companyLabel.Margin = new Thickness(0);
                companyLabel.HorizontalTextAlignment = TextAlignment.Start;
                // The path "company" is case-sensitive and is resolved against each row's binding
                // context.
                companyLabel.SetBinding(Label.TextProperty, new Binding("company", BindingMode.OneWay));
                companyLabel.TextColor = Color.MidnightBlue;
                companyLabel.FontSize = 18;
                grid.Children.Add(companyLabel);

                swipeView.Content = grid;
                return swipeView;
            });
        }

        private object FindStaticResource(string key)
        {
            // Page resources take precedence over application resources for the same key, and null
            // is returned when neither holds it.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }
    }
}
