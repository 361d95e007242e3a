#pragma warning disable 1591

namespace TorroVan.Views {
    
    
    public partial class HomeScreenPage : global::Xamarin.Forms.ContentPage {
        private sealed partial class SummaryRowTemplate {
            internal object LoadDataTemplate() {
                var root = new global::Xamarin.Forms.Grid {
                    RowSpacing = 0,
                    ColumnSpacing = 0,
                    Margin = new global::Xamarin.Forms.Thickness(0, 0, 0, 0),
                    Padding = new global::Xamarin.Forms.Thickness(5, 0, 0, 0),
                    ColumnDefinitions = {
                        new global::Xamarin.Forms.ColumnDefinition {
                            Width = new global::Xamarin.Forms.GridLength(130)},
                        new global::Xamarin.Forms.ColumnDefinition {
                            Width = new global::Xamarin.Forms.GridLength(50)},
                        new global::Xamarin.Forms.ColumnDefinition {
                            Width = new global::Xamarin.Forms.GridLength(30)},
                        new global::Xamarin.Forms.ColumnDefinition {
                            Width = new global::Xamarin.Forms.GridLength(80)},
                        new global::Xamarin.Forms.ColumnDefinition {
                            Width = new global::Xamarin.Forms.GridLength(60)}}};

                var label = new global::Xamarin.Forms.Label {
                    HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.Start,
                    LineBreakMode = global::Xamarin.Forms.LineBreakMode.NoWrap,
                    FontSize = global::Xamarin.Forms.Device.GetNamedSize(global::Xamarin.Forms.NamedSize.Body, typeof(global::Xamarin.Forms.Label)),
                    TextColor = global::Xamarin.Forms.Color.MidnightBlue};
                global::Xamarin.Forms.Grid.SetRow(label, 0);
                global::Xamarin.Forms.Grid.SetColumn(label, 0);
                label.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("Narration", global::Xamarin.Forms.BindingMode.OneWay));
                label.SetDynamicResource(global::Xamarin.Forms.VisualElement.StyleProperty, "ListItemTextStyle");
                root.Children.Add(label);

                var label1 = new global::Xamarin.Forms.Label {
                    HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.End,
                    LineBreakMode = global::Xamarin.Forms.LineBreakMode.NoWrap,
                    FontSize = global::Xamarin.Forms.Device.GetNamedSize(global::Xamarin.Forms.NamedSize.Body, typeof(global::Xamarin.Forms.Label)),
                    TextColor = global::Xamarin.Forms.Color.MidnightBlue};
                global::Xamarin.Forms.Grid.SetRow(label1, 0);
                global::Xamarin.Forms.Grid.SetColumn(label1, 1);
                label1.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("RowsCount", global::Xamarin.Forms.BindingMode.OneWay));
                label1.SetDynamicResource(global::Xamarin.Forms.VisualElement.StyleProperty, "ListItemTextStyle");
                root.Children.Add(label1);

                var label2 = new global::Xamarin.Forms.Label {
                    HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.Start,
                    Text = "",
                    LineBreakMode = global::Xamarin.Forms.LineBreakMode.NoWrap,
                    FontSize = global::Xamarin.Forms.Device.GetNamedSize(global::Xamarin.Forms.NamedSize.Body, typeof(global::Xamarin.Forms.Label)),
                    TextColor = global::Xamarin.Forms.Color.MidnightBlue};
                global::Xamarin.Forms.Grid.SetRow(label2, 0);
                global::Xamarin.Forms.Grid.SetColumn(label2, 2);
                label2.SetDynamicResource(global::Xamarin.Forms.VisualElement.StyleProperty, "ListItemTextStyle");
                root.Children.Add(label2);

                var label3 = new global::Xamarin.Forms.Label {
                    HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.End,
                    LineBreakMode = global::Xamarin.Forms.LineBreakMode.NoWrap,
                    FontSize = global::Xamarin.Forms.Device.GetNamedSize(global::Xamarin.Forms.NamedSize.Body, typeof(global::Xamarin.Forms.Label)),
                    TextColor = global::Xamarin.Forms.Color.MidnightBlue};
                global::Xamarin.Forms.Grid.SetRow(label3, 0);
                global::Xamarin.Forms.Grid.SetColumn(label3, 3);
                label3.SetBinding(global::Xamarin.Forms.Label.TextProperty, new global::Xamarin.Forms.Binding("TotalValue", global::Xamarin.Forms.BindingMode.OneWay));
                label3.SetDynamicResource(global::Xamarin.Forms.VisualElement.StyleProperty, "ListItemTextStyle");
                root.Children.Add(label3);

                var label4 = new global::Xamarin.Forms.Label {
                    HorizontalTextAlignment = global::Xamarin.Forms.TextAlignment.End,
                    Text = "",
                    LineBreakMode = global::Xamarin.Forms.LineBreakMode.NoWrap,
                    FontSize = global::Xamarin.Forms.Device.GetNamedSize(global::Xamarin.Forms.NamedSize.Body, typeof(global::Xamarin.Forms.Label)),
                    TextColor = global::Xamarin.Forms.Color.MidnightBlue};
                global::Xamarin.Forms.Grid.SetRow(label4, 0);
                global::Xamarin.Forms.Grid.SetColumn(label4, 4);
                label4.SetDynamicResource(global::Xamarin.Forms.VisualElement.StyleProperty, "ListItemTextStyle");
                root.Children.Add(label4);
                return root;
            }
        }
    }
}

#pragma warning restore 1591
