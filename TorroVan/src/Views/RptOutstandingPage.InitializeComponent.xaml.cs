/*
 * Builds the outstanding report page in code: a filter bar, column headers, a pull-to-refresh list
 * that runs LoadReportCommand and tracks IsBusy, a bound total, and a hidden filter overlay over
 * everything.
 */
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan.ViewModels;
using CyveZo;
using System.Net.Http;
using TorroVan.Views;

namespace TorroVan.Views
{
    public partial class RptOutstandingPage : ContentPage
    {
        private CollectionView ReportListView;
        /// <summary>
        /// Full-page overlay with proportional bounds 0,0,1,1, added to the layout after the report
        /// grid so it draws on top and covers the report while shown.
        /// </summary>
        private ContentView PopUpRptFilter;
        private CollectionView FilterListView;

        private void InitializeComponent()
        {
            Shell.SetNavBarIsVisible(this, true);
            SetBinding(Page.TitleProperty, new Binding("Title"));

            ToolbarItem filterButton = new ToolbarItem() { Text = "Filter" };
            filterButton.Clicked += FilterReport_Clicked;
            this.ToolbarItems.Add(filterButton);

            AbsoluteLayout mainLayout = new AbsoluteLayout
            {
                BackgroundColor = (Color)Application.Current.Resources["Accent"],
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // Report area
            Grid reportGrid = new Grid
            {
                Margin = new Thickness(3),
                Padding = new Thickness(3),
                BackgroundColor = Color.White
            };
            reportGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });
            reportGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            reportGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            reportGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });

            // Filter bar
            Grid filterBar = new Grid
            {
                Margin = new Thickness(0, 0, 0, 2),
                Padding = new Thickness(0),
                BackgroundColor = Color.White,
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            Grid.SetRow(filterBar, 0);
            filterBar.RowDefinitions.Add(new RowDefinition { Height = new GridLength(35) });
            filterBar.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(28) });
            filterBar.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(25) });
            filterBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            Label filterLabel = new Label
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
            filterBar.Children.Add(filterLabel);

            CheckBox filterCheckBox = new CheckBox
            {
                Margin = new Thickness(0),
                Color = Color.DarkRed,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(filterCheckBox, 1);
            Grid.SetRow(filterCheckBox, 0);
            filterCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("EnableCategoryFilter", BindingMode.TwoWay));
            filterBar.Children.Add(filterCheckBox);

            ScrollView filterScroll = new ScrollView
            {
                Margin = new Thickness(3, 0, 0, 0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = ScrollOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(filterScroll, 2);
            Grid.SetRow(filterScroll, 0);

            StackLayout filterChips = new StackLayout
            {
                BackgroundColor = Color.White,
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            filterChips.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("FilterList", BindingMode.OneWay));
            BindableLayout.SetItemTemplate(filterChips, new DataTemplate(() => CreateReportCell("Name", 0, TextAlignment.Start)));
            filterScroll.Content = filterChips;
            filterBar.Children.Add(filterScroll);
            reportGrid.Children.Add(filterBar);

            // Column headers
            Grid headerGrid = new Grid
            {
                BackgroundColor = (Color)Application.Current.Resources["GridHeader"],
                RowSpacing = 0,
                ColumnSpacing = 0
            };
            Grid.SetRow(headerGrid, 1);
            headerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(160) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });
            headerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });

            Label customerHeader = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "Customer",
                LineBreakMode = LineBreakMode.NoWrap
            };
            Grid.SetRow(customerHeader, 0);
            Grid.SetColumn(customerHeader, 0);
            customerHeader.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
            customerHeader.FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label));
            customerHeader.TextColor = Color.MidnightBlue;
            headerGrid.Children.Add(customerHeader);

            Label creditLimitHeader = new Label
            {
                HorizontalTextAlignment = TextAlignment.End,
                Text = "Credit Limit",
                LineBreakMode = LineBreakMode.NoWrap
            };
            Grid.SetRow(creditLimitHeader, 0);
            Grid.SetColumn(creditLimitHeader, 1);
            creditLimitHeader.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
            creditLimitHeader.FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label));
            creditLimitHeader.TextColor = Color.MidnightBlue;
            headerGrid.Children.Add(creditLimitHeader);

            Label balanceHeader = new Label
            {
                HorizontalTextAlignment = TextAlignment.End,
                Text = "Balance",
                LineBreakMode = LineBreakMode.NoWrap
            };
            Grid.SetRow(balanceHeader, 0);
            Grid.SetColumn(balanceHeader, 2);
            balanceHeader.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
            balanceHeader.FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label));
            balanceHeader.TextColor = Color.MidnightBlue;
            headerGrid.Children.Add(balanceHeader);
            reportGrid.Children.Add(headerGrid);

            // Report rows
            RefreshView refreshView = new RefreshView();
            Grid.SetRow(refreshView, 2);
            refreshView.SetBinding(RefreshView.CommandProperty, new Binding("LoadReportCommand"));
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, new Binding("IsBusy", BindingMode.TwoWay));

            ReportListView = new CollectionView
            {
                SelectionMode = SelectionMode.Single,
                ItemTemplate = new DataTemplate(LoadOutstandingItemTemplate)
            };
            ReportListView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("ReportData", BindingMode.OneWay));
            refreshView.Content = ReportListView;
            reportGrid.Children.Add(refreshView);

            // Total
            Grid totalGrid = new Grid();
            Grid.SetRow(totalGrid, 3);
            totalGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            totalGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(200) });
            totalGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            Label totalCaption = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "Total Value",
                TextColor = Color.MidnightBlue,
                FontAttributes = FontAttributes.Bold,
                FontSize = 18
            };
            Grid.SetColumn(totalCaption, 0);
            Grid.SetRow(totalCaption, 0);
            totalGrid.Children.Add(totalCaption);

            Label totalValue = new Label
            {
                HorizontalTextAlignment = TextAlignment.End,
                TextColor = Color.MidnightBlue,
                FontAttributes = FontAttributes.Bold,
                FontSize = 18
            };
            Grid.SetColumn(totalValue, 1);
            Grid.SetRow(totalValue, 0);
            totalValue.SetBinding(Label.TextProperty, new Binding("ReportTotal", BindingMode.OneWay));
            totalGrid.Children.Add(totalValue);
            reportGrid.Children.Add(totalGrid);

            mainLayout.Children.Add(reportGrid);

            // Filter popup
            PopUpRptFilter = new ContentView
            {
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.FromRgba(128, 128, 128, 192),
                IsVisible = false
            };
            AbsoluteLayout.SetLayoutBounds(PopUpRptFilter, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(PopUpRptFilter, AbsoluteLayoutFlags.All);

            Grid popupFrame = new Grid
            {
                Margin = new Thickness(3),
                Padding = new Thickness(3),
                BackgroundColor = (Color)Application.Current.Resources["Accent"],
                RowSpacing = 0
            };

            Grid filterPanel = new Grid
            {
                Margin = new Thickness(3),
                Padding = new Thickness(3),
                BackgroundColor = Color.White,
                RowSpacing = 0
            };
            filterPanel.RowDefinitions.Add(new RowDefinition { Height = new GridLength(120) });
            filterPanel.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            filterPanel.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            filterPanel.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });

            Grid dateGrid = new Grid
            {
                Margin = new Thickness(0),
                RowSpacing = 0
            };
            Grid.SetRow(dateGrid, 0);
            dateGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            dateGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            dateGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            dateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(200) });
            dateGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });

            Label fromLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "From",
                TextColor = Color.MidnightBlue,
                FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label))
            };
            Grid.SetColumn(fromLabel, 0);
            Grid.SetRow(fromLabel, 0);
            dateGrid.Children.Add(fromLabel);

            Label toLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "To",
                TextColor = Color.MidnightBlue,
                FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label))
            };
            Grid.SetColumn(toLabel, 0);
            Grid.SetRow(toLabel, 1);
            dateGrid.Children.Add(toLabel);

            Label enableFilterLabel = new Label
            {
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "Enable Filter",
                TextColor = Color.MidnightBlue,
                FontSize = Device.GetNamedSize(NamedSize.Body, typeof(Label))
            };
            Grid.SetColumn(enableFilterLabel, 0);
            Grid.SetRow(enableFilterLabel, 2);
            dateGrid.Children.Add(enableFilterLabel);

            DatePicker fromDatePicker = new DatePicker { TextColor = Color.MidnightBlue, StyleId = "FromDatePicker" };
            Grid.SetColumn(fromDatePicker, 1);
            Grid.SetRow(fromDatePicker, 0);
            fromDatePicker.SetBinding(DatePicker.DateProperty, new Binding("FromDate", BindingMode.TwoWay));
            fromDatePicker.FontSize = Device.GetNamedSize(NamedSize.Body, typeof(DatePicker));
            dateGrid.Children.Add(fromDatePicker);

            DatePicker toDatePicker = new DatePicker { TextColor = Color.MidnightBlue, StyleId = "ToDatePicker" };
            Grid.SetColumn(toDatePicker, 1);
            Grid.SetRow(toDatePicker, 1);
            toDatePicker.SetBinding(DatePicker.DateProperty, new Binding("ToDate", BindingMode.TwoWay));
            toDatePicker.FontSize = Device.GetNamedSize(NamedSize.Body, typeof(DatePicker));
            dateGrid.Children.Add(toDatePicker);

            DatePicker secondToDatePicker = new DatePicker { TextColor = Color.MidnightBlue };
            Grid.SetColumn(secondToDatePicker, 1);
            Grid.SetRow(secondToDatePicker, 1);
            secondToDatePicker.SetBinding(DatePicker.DateProperty, new Binding("ToDate", BindingMode.TwoWay));
            secondToDatePicker.FontSize = Device.GetNamedSize(NamedSize.Body, typeof(DatePicker));
            dateGrid.Children.Add(secondToDatePicker);

            CheckBox enableFilterCheckBox = new CheckBox
            {
                Margin = new Thickness(0),
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(enableFilterCheckBox, 1);
            Grid.SetRow(enableFilterCheckBox, 2);
            enableFilterCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("EnableCategoryFilter", BindingMode.TwoWay));
            enableFilterCheckBox.SetDynamicResource(VisualElement.StyleProperty, "ListItemCheckBoxStyle");
            dateGrid.Children.Add(enableFilterCheckBox);
            filterPanel.Children.Add(dateGrid);

            Grid routesHeader = new Grid();
            Grid.SetRow(routesHeader, 1);
            Grid.SetColumn(routesHeader, 0);
            routesHeader.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            routesHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(200) });
            routesHeader.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });

            Label routesLabel = new Label
            {
                Margin = new Thickness(0),
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "Routes",
                TextColor = Color.MidnightBlue,
                FontSize = 20
            };
            Grid.SetColumn(routesLabel, 0);
            routesHeader.Children.Add(routesLabel);

            Label selectLabel = new Label
            {
                Margin = new Thickness(0),
                HorizontalTextAlignment = TextAlignment.Start,
                Text = "Select",
                TextColor = Color.MidnightBlue,
                FontSize = 20
            };
            Grid.SetColumn(selectLabel, 1);
            routesHeader.Children.Add(selectLabel);
            filterPanel.Children.Add(routesHeader);

            FilterListView = new CollectionView
            {
                SelectionMode = SelectionMode.Single,
                ItemTemplate = CreateFilterItemTemplate()
            };
            Grid.SetRow(FilterListView, 2);
            FilterListView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("FilterList", BindingMode.OneWay));
            filterPanel.Children.Add(FilterListView);

            Button okButton = new Button
            {
                Margin = new Thickness(3, 3, 3, 0),
                Text = "Ok"
            };
            Grid.SetRow(okButton, 3);
            okButton.Clicked += Filter_Ok_Clicked;
            filterPanel.Children.Add(okButton);

            popupFrame.Children.Add(filterPanel);
            PopUpRptFilter.Content = popupFrame;
            mainLayout.Children.Add(PopUpRptFilter);

            Content = mainLayout;
        }
    }
}
