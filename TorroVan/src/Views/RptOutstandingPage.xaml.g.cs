using Xamarin.Forms;

namespace TorroVan.Views {

    public partial class RptOutstandingPage : ContentPage {

        private object LoadOutstandingItemTemplate() {
            var swipeView = new SwipeView();
            swipeView.BackgroundColor = Color.White;

            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            commonStates.States.Add(new VisualState { Name = "Normal" });
            var selected = new VisualState { Name = "Selected" };
            selected.Setters.Add(new Setter {
                Property = VisualElement.BackgroundColorProperty,
                Value = FindStaticResource("Yellow1")
            });
            commonStates.States.Add(selected);
            VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

            var outerGrid = new Grid();
            outerGrid.Padding = new Thickness(0);

            var rowGrid = new Grid();
            rowGrid.RowSpacing = 0;
            rowGrid.ColumnSpacing = 0;
            rowGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
            rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(160) });
            rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });
            rowGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });

            rowGrid.Children.Add(CreateReportCell("Customer", 0, TextAlignment.Start));
            rowGrid.Children.Add(CreateReportCell("OverallCreditLimit", 1, TextAlignment.End));
            rowGrid.Children.Add(CreateReportCell("Balance", 2, TextAlignment.End));

            outerGrid.Children.Add(rowGrid);
            swipeView.Content = outerGrid;
            return swipeView;
        }

        private static Label CreateReportCell(string bindingPath, int column, TextAlignment alignment) {
            var label = new Label();
            Grid.SetRow(label, 0);
            Grid.SetColumn(label, column);
            label.HorizontalTextAlignment = alignment;
            label.SetBinding(Label.TextProperty, new Binding(bindingPath, BindingMode.OneWay));
            label.LineBreakMode = LineBreakMode.NoWrap;
            label.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
            label.FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label));
            label.TextColor = Color.MidnightBlue;
            return label;
        }

        private object FindStaticResource(string key) {
            if (Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
