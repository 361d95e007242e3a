/*
 * Shows a route's customer list page whose bindings are set in code instead of XAML, so the page
 * works against whatever RouteCustomerListViewModel is its BindingContext. The constructor wires
 * pull-to-refresh and the list to that view model, and each time the page appears it reloads
 * customers and resets busy and selection state.
 */
using System.Collections.Generic;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TorroVan.ViewModels;

namespace TorroVan.Views
{
    using RouteList = CyveZo.MobOnlineGetRouteCustomerListType;
    using CustomerList = CyveZo.MobOnlineGetCustomerListType;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RouteCustomerList : ContentPage
    {
        /// <summary>
        /// Yields null when BindingContext is missing or of another type, because of the as cast.
        /// </summary>
        private RouteCustomerListViewModel _viewModel { get => BindingContext as RouteCustomerListViewModel; }

        public RouteCustomerList()
        {
            InitializeComponent();
            ApplyBindings();
                   
            this.Title = "Route Customer List";
        }

        private void ApplyBindings()
        {
            // Refresh command and spinner are wired only when the list sits directly inside a
            // RefreshView.
            if (CustomerListView.Parent is RefreshView refreshView)
            {
                refreshView.SetBinding(RefreshView.CommandProperty, nameof(RouteCustomerListViewModel.LoadCustomerCommand));
                // Two-way, so the RefreshView setting its refreshing state also updates IsBusy.
                refreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(RouteCustomerListViewModel.IsBusy), BindingMode.TwoWay);
            }

            CustomerListView.SetBinding(ItemsView.ItemsSourceProperty, nameof(RouteCustomerListViewModel.CustomerList));
            // Two-way, so a tap on a row sets SelectedCustomer in the view model.
            CustomerListView.SetBinding(SelectableItemsView.SelectedItemProperty, nameof(RouteCustomerListViewModel.SelectedCustomer), BindingMode.TwoWay);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (_viewModel is RouteCustomerListViewModel ViewModel)
            {
                ViewModel.LoadCustomerCommand.Execute(null);

                // Turns the refresh spinner off right after the load command is executed.
                ViewModel.IsBusy = false;

                CustomerListView.ItemsSource = ViewModel.CustomerList;

                // Clears the selection every time the page appears.
                ViewModel.SelectedCustomer = null;
            }
        }
    }
}
