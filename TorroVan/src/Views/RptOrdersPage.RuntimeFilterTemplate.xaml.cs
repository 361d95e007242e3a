/*
 * Builds the orders report page at runtime. It loads the XAML, looks up three named views and
 * binds them to view model members. It also supplies a code-built row template for the filter
 * list, in which each row shows a name and a checkbox. Toggling a checkbox reruns the report load
 * command with true as its parameter.
 */
using TorroVan.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RptOrdersPage : ContentPage
    {
        public RptOrdersPage()
        {
            this.InitComponentRuntime();
        }

        private void Filter_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Expects the page's BindingContext to be a RptOrdersViewModel.
            var vm = BindingContext as RptOrdersViewModel;
            vm.LoadReportCommand.Execute(true);
        }

        private void InitComponentRuntime()
        {
            // LoadFromXaml must run first, because the named elements looked up below only exist
            // once the XAML has been loaded.
            Extensions.LoadFromXaml(this, typeof(RptOrdersPage));

            this.ReportListView = NameScopeExtensions.FindByName<CollectionView>(this, "ReportListView");
            this.PopUpRptFilter = NameScopeExtensions.FindByName<ContentView>(this, "PopUpRptFilter");
            this.FilterListView = NameScopeExtensions.FindByName<CollectionView>(this, "FilterListView");

            // Each lookup is null-checked, so a XAML file that lacks one of these names skips only
            // that view's bindings.
            if (this.ReportListView != null)
            {
                // Scrolling near the end of the report list runs LoadReportCommand with no
                // parameter, unlike the checkbox handler, which passes true.
                this.ReportListView.SetBinding(CollectionView.RemainingItemsThresholdReachedCommandProperty, nameof(RptOrdersViewModel.LoadReportCommand));
            }

            if (this.PopUpRptFilter != null)
            {
                // The filter popup is visible exactly while IsBusy is true.
                this.PopUpRptFilter.SetBinding(VisualElement.IsVisibleProperty, new Binding(nameof(RptOrdersViewModel.IsBusy), BindingMode.TwoWay));
            }

            if (this.FilterListView != null)
            {
                this.FilterListView.SetBinding(ItemsView.ItemsSourceProperty, nameof(RptOrdersViewModel.FilterParameters));
                // The DataTemplate calls CreateFilterItem once for each filter row it needs.
                this.FilterListView.ItemTemplate = new DataTemplate(CreateFilterItem);
            }

            if (this.ReportListView != null)
            {
                this.ReportListView.SetBinding(ItemsView.ItemsSourceProperty, nameof(RptOrdersViewModel.ReportData));
            }
        }

        private object CreateFilterItem()
        {
            var grid = new Grid
            {
                HorizontalOptions = LayoutOptions.Center,
                ColumnSpacing = 1d
            };
            // A headless grid only positions its children and is not rendered as a native view of
            // its own.
            CompressedLayout.SetIsHeadless(grid, true);
            grid.RowDefinitions.Add(new RowDefinition { Height = 20 });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            // The label takes the remaining width, and the checkbox gets a fixed 25-unit column.
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = 25 });

            var nameLabel = new Label
            {
                Margin = new Thickness(0d),
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.MidnightBlue,
                FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(nameLabel, 0);
            // Binding paths resolve against each filter item that the list assigns as the row's
            // BindingContext.
            nameLabel.SetBinding(Label.TextProperty, new Binding("Name", BindingMode.OneWay));
            grid.Children.Add(nameLabel);

            var selectionCheckBox = new CheckBox
            {
                Margin = new Thickness(0d),
                Color = Color.Green,
                HorizontalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(selectionCheckBox, 1);
            // The two-way binding writes the checkbox state back to the item's IsSelected.
            selectionCheckBox.SetBinding(CheckBox.IsCheckedProperty, new Binding("IsSelected", BindingMode.TwoWay));
            selectionCheckBox.CheckedChanged += this.Filter_CheckedChanged;
            grid.Children.Add(selectionCheckBox);

            return grid;
        }
    }
}
