/*
 * Builds the sales report page in code, with the same layout and bindings as the outstanding
 * report but four sales columns.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    public partial class RptSalesPage : ContentPage
    {
        private CollectionView ReportListView;
        /// <summary>
        /// Starts hidden and, once shown, covers the whole page.
        /// </summary>
        private ContentView PopUpRptFilter;
        private CollectionView FilterListView;

        /// <summary>
        /// Both check boxes bind EnableCategoryFilter two-way, so toggling either one updates the
        /// other.
        /// </summary>
        private void InitializeComponent()
        {
            Shell.SetNavBarIsVisible(this, true);
            SetBinding(TitleProperty, new Binding("Title"));

            var filterToolbarItem = new ToolbarItem { Text = "Filter" };
            filterToolbarItem.Clicked += FilterReport_Clicked;
            ToolbarItems.Add(filterToolbarItem);

            var rootLayout = new AbsoluteLayout
            {
                BackgroundColor = (Color)Application.Current.Resources["Accent"],
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            Label CreateHeaderLabel(string text, int column, TextAlignment alignment)
            {
                var label = new Label
                {
                    HorizontalTextAlignment = alignment,
                    Text = text,
                    LineBreakMode = LineBreakMode.NoWrap,
                    FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label)),
                    TextColor = Color.MidnightBlue
                };
                Grid.SetRow(label, 0);
                Grid.SetColumn(label, column);
                label.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
                return label;
            }

            Label CreateFilterLabel(string text, int row)
            {
                var label = new Label
                {
                    HorizontalTextAlignment = TextAlignment.Start,
                    Text = text,
                    TextColor = Color.MidnightBlue,
                    FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label))
                };
                Grid.SetColumn(label, 0);
                Grid.SetRow(label, row);
                return label;
            }

            // Report view
            var mainGrid = new Grid
            {
                Margin = new Thickness(3),
                Padding = new Thickness(3),
                BackgroundColor = Color.White,
                RowDefinitions =
                {
                    new RowDefinition { Height = 35 },
                    new RowDefinition { Height = 30 },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = 40 }
                }
            };

            var filterBarGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 2),
                Padding = new Thickness(0),
                BackgroundColor = Color.White,
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions = { new RowDefinition { Height = 35 } },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 28 },
                    new ColumnDefinition { Width = 25 },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(filterBarGrid, 0);

            var filterLabel = new Label
            {
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center,
                Text = "Filter",
                TextColor = Color.MidnightBlue,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label))
            };
            Grid.SetColumn(filterLabel, 0);
            Grid.SetRow(filterLabel, 0);
            filterBarGrid.Children.Add(filterLabel);

            var enableFilterCheckBox = new CheckBox
            {
                Margin = new Thickness(0),
                Color = Color.DarkRed,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(enableFilterCheckBox, 1);
            Grid.SetRow(enableFilterCheckBox, 0);
            enableFilterCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("EnableCategoryFilter", BindingMode.TwoWay));
            filterBarGrid.Children.Add(enableFilterCheckBox);

            var filterTagsScrollView = new ScrollView
            {
                Margin = new Thickness(3, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = ScrollOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(filterTagsScrollView, 2);
            Grid.SetRow(filterTagsScrollView, 0);

            var filterTagsLayout = new StackLayout
            {
                BackgroundColor = Color.White,
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            filterTagsLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("FilterList", BindingMode.OneWay));
            BindableLayout.SetItemTemplate(filterTagsLayout, CreateItemDataTemplate());
            filterTagsScrollView.Content = filterTagsLayout;
            filterBarGrid.Children.Add(filterTagsScrollView);
            mainGrid.Children.Add(filterBarGrid);

            var headerGrid = new Grid
            {
                BackgroundColor = (Color)Application.Current.Resources["GridHeader"],
                RowSpacing = 0,
                ColumnSpacing = 0,
                RowDefinitions = { new RowDefinition { Height = 30 } },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 70 },
                    new ColumnDefinition { Width = 80 },
                    new ColumnDefinition { Width = 100 },
                    new ColumnDefinition { Width = 90 }
                }
            };
            Grid.SetRow(headerGrid, 1);
            headerGrid.Children.Add(CreateHeaderLabel("Bill No.", 0, TextAlignment.Start));
            headerGrid.Children.Add(CreateHeaderLabel("Bill Date", 1, TextAlignment.Start));
            headerGrid.Children.Add(CreateHeaderLabel("Party Name", 2, TextAlignment.Start));
            headerGrid.Children.Add(CreateHeaderLabel("Grand Total", 3, TextAlignment.End));
            mainGrid.Children.Add(headerGrid);

            var reportRefreshView = new RefreshView();
            Grid.SetRow(reportRefreshView, 2);
            reportRefreshView.SetBinding(RefreshView.CommandProperty, new Binding("LoadReportCommand"));
            reportRefreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsBusy", BindingMode.TwoWay));

            ReportListView = new CollectionView
            {
                StyleId = "ReportListView",
                SelectionMode = SelectionMode.Single,
                ItemTemplate = new DataTemplate(new SalesRowTemplate().LoadDataTemplate)
            };
            ReportListView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("ReportData", BindingMode.OneWay));
            reportRefreshView.Content = ReportListView;
            mainGrid.Children.Add(reportRefreshView);

            var totalGrid = new Grid
            {
                RowDefinitions = { new RowDefinition { Height = 40 } },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 200 },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(totalGrid, 3);

            var totalCaptionLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "Total Value",
                TextColor = Color.MidnightBlue,
                FontAttributes = FontAttributes.Bold,
                FontSize = 18
            };
            Grid.SetColumn(totalCaptionLabel, 0);
            Grid.SetRow(totalCaptionLabel, 0);
            totalGrid.Children.Add(totalCaptionLabel);

            var totalValueLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.MidnightBlue,
                FontAttributes = FontAttributes.Bold,
                FontSize = 18
            };
            Grid.SetColumn(totalValueLabel, 1);
            Grid.SetRow(totalValueLabel, 0);
            totalValueLabel.SetBinding(Label.TextProperty, new Binding("ReportTotal", BindingMode.OneWay));
            totalGrid.Children.Add(totalValueLabel);
            mainGrid.Children.Add(totalGrid);

            rootLayout.Children.Add(mainGrid);

            // Filter pop-up
            PopUpRptFilter = new ContentView
            {
                StyleId = "PopUpRptFilter",
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.FromHex("#C0808080"),
                IsVisible = false
            };
            AbsoluteLayout.SetLayoutBounds(PopUpRptFilter, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(PopUpRptFilter, AbsoluteLayoutFlags.All);

            var popUpFrameGrid = new Grid
            {
                Margin = new Thickness(3),
                Padding = new Thickness(3),
                BackgroundColor = (Color)Application.Current.Resources["Accent"],
                RowSpacing = 0
            };

            var popUpGrid = new Grid
            {
                Margin = new Thickness(3),
                Padding = new Thickness(3),
                BackgroundColor = Color.White,
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = 120 },
                    new RowDefinition { Height = 30 },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = 40 }
                }
            };

            var dateGrid = new Grid
            {
                Margin = new Thickness(0),
                RowSpacing = 0,
                RowDefinitions =
                {
                    new RowDefinition { Height = 40 },
                    new RowDefinition { Height = 40 },
                    new RowDefinition { Height = 40 }
                },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 200 },
                    new ColumnDefinition { Width = 100 }
                }
            };
            Grid.SetRow(dateGrid, 0);
            dateGrid.Children.Add(CreateFilterLabel("From", 0));
            dateGrid.Children.Add(CreateFilterLabel("To", 1));
            dateGrid.Children.Add(CreateFilterLabel("Enable Filter", 2));

            var fromDatePicker = new DatePicker
            {
                StyleId = "FromDatePicker",
                TextColor = Color.MidnightBlue,
                FontSize = Device.GetNamedSize(NamedSize.Body, typeof(DatePicker))
            };
            Grid.SetColumn(fromDatePicker, 1);
            Grid.SetRow(fromDatePicker, 0);
            fromDatePicker.SetBinding(DatePicker.DateProperty, new Binding("FromDate", BindingMode.TwoWay));
            dateGrid.Children.Add(fromDatePicker);

            var toDatePicker = new DatePicker
            {
                StyleId = "ToDatePicker",
                TextColor = Color.MidnightBlue,
                FontSize = Device.GetNamedSize(NamedSize.Body, typeof(DatePicker))
            };
            Grid.SetColumn(toDatePicker, 1);
            Grid.SetRow(toDatePicker, 1);
            toDatePicker.SetBinding(DatePicker.DateProperty, new Binding("ToDate", BindingMode.TwoWay));
            dateGrid.Children.Add(toDatePicker);

            var popUpFilterCheckBox = new CheckBox
            {
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(popUpFilterCheckBox, 1);
            Grid.SetRow(popUpFilterCheckBox, 2);
            popUpFilterCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("EnableCategoryFilter", BindingMode.TwoWay));
            popUpFilterCheckBox.SetDynamicResource(VisualElement.StyleProperty, "ListItemCheckBoxStyle");
            dateGrid.Children.Add(popUpFilterCheckBox);
            popUpGrid.Children.Add(dateGrid);

            var routesHeaderGrid = new Grid
            {
                RowDefinitions = { new RowDefinition { Height = 30 } },
                ColumnDefinitions =
                {
                    new ColumnDefinition { Width = 200 },
                    new ColumnDefinition { Width = 100 }
                }
            };
            Grid.SetRow(routesHeaderGrid, 1);
            Grid.SetColumn(routesHeaderGrid, 0);

            var routesLabel = new Label
            {
                Margin = new Thickness(0),
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "Routes",
                TextColor = Color.MidnightBlue,
                FontSize = 20
            };
            Grid.SetColumn(routesLabel, 0);
            routesHeaderGrid.Children.Add(routesLabel);

            var selectLabel = new Label
            {
                Margin = new Thickness(0),
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "Select",
                TextColor = Color.MidnightBlue,
                FontSize = 20
            };
            Grid.SetColumn(selectLabel, 1);
            routesHeaderGrid.Children.Add(selectLabel);
            popUpGrid.Children.Add(routesHeaderGrid);

            FilterListView = new CollectionView
            {
                StyleId = "FilterListView",
                SelectionMode = SelectionMode.Single,
                ItemTemplate = CreateFilterItemTemplate()
            };
            Grid.SetRow(FilterListView, 2);
            FilterListView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("FilterList", BindingMode.OneWay));
            popUpGrid.Children.Add(FilterListView);

            var okButton = new Button
            {
                Margin = new Thickness(3, 3, 3, 0),
                Text = "Ok"
            };
            Grid.SetRow(okButton, 3);
            okButton.Clicked += Filter_Ok_Clicked;
            popUpGrid.Children.Add(okButton);

            popUpFrameGrid.Children.Add(popUpGrid);
            PopUpRptFilter.Content = popUpFrameGrid;
            rootLayout.Children.Add(PopUpRptFilter);

            Content = rootLayout;
        }
    }
}
