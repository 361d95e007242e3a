/*
 * Builds a pending-sales-order row in code rather than XAML: a white SwipeView whose background
 * turns to the "Yellow1" resource when the row is selected. Inside is a one-row, three-column grid
 * of labels bound to VchNo, OrderDate and GrandTotal. A double tap on the grid calls
 * TapGestureRecognizer_Tapped. The colour is found by looking in the page's resources first and
 * then the application's.
 */
using TorroVan.ViewModels;
using System.Collections.Generic;
using Xamarin.Forms;

namespace TorroVan.Views
{
    public partial class CustomerInformationPage : ContentPage
    {
        private View CreatePendingSalesOrderItem()
        {
            var swipeview = new SwipeView();
            swipeview.BackgroundColor = Color.White;

            // Xamarin.Forms switches between the "Normal" and "Selected" states by these exact
            // names, so renaming them stops the selection colour from being applied.
            var group = new VisualStateGroup { Name = "CommonStates" };

            var state = new VisualState { Name = "Normal" };
            state.Setters.Add(new Setter
            {
                Property = VisualElement.BackgroundColorProperty,
                Value = Color.White
            });
            group.States.Add(state);

            var state1 = new VisualState { Name = "Selected" };
            state1.Setters.Add(new Setter
            {
                Property = VisualElement.BackgroundColorProperty,
                Value = FindStaticResource("Yellow1")
            });
            group.States.Add(state1);

            VisualStateManager.GetVisualStateGroups(swipeview).Add(group);

            var grid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                RowSpacing = 0
            };
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            // Fixed widths total 100 + 110 + 100 = 310 units, whatever the screen size.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(110) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });

            var gesture = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
            gesture.Tapped += TapGestureRecognizer_Tapped;
            grid.GestureRecognizers.Add(gesture);

            // Bindings resolve against each row's BindingContext, so the item must expose these
            // property names.
            grid.Children.Add(CreatePendingSalesOrderLabel("VchNo", 0));
            grid.Children.Add(CreatePendingSalesOrderLabel("OrderDate", 1));
            grid.Children.Add(CreatePendingSalesOrderLabel("GrandTotal", 2));

            swipeview.Content = grid;
            return swipeview;
        }

        private static Label CreatePendingSalesOrderLabel(string path, int column)
        {
            var label = new Label
            {
                Margin = new Thickness(0),
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.MidnightBlue,
                FontSize = 18
            };
            Grid.SetColumn(label, column);
            label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
            return label;
        }

        private object FindStaticResource(string key)
        {
            // Page resources win over application resources that use the same key.
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources != null
                && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
