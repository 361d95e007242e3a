/*
 * Binds the page title, search bar, category list and item list by property name to whatever
 * binding context the page has, with the filter text and selected item flowing both ways.
 */
#pragma warning disable IDE0005
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan.ViewModels;
using TelmeVel;
using TelmeVel.DataModels;
using CyveZo;
#pragma warning restore IDE0005

namespace TorroVan.Views
{
    public partial class OrderItemSearchPage : ContentPage
    {
        private void ApplyItemSearchBindings()
        {
            SetBinding(TitleProperty, nameof(OrderItemSearchViewModel.Title));
            // Two-way, so typing in the search bar writes back to ItemFilterString.
            searchBar.SetBinding(SearchBar.TextProperty, nameof(OrderItemSearchViewModel.ItemFilterString), BindingMode.TwoWay);
            ItemCategoryListView.SetBinding(ItemsView.ItemsSourceProperty, nameof(OrderItemSearchViewModel.ItemCategoryList));
            ItemListView.SetBinding(ItemsView.ItemsSourceProperty, nameof(OrderItemSearchViewModel.ItemList));
            // Two-way, so a tap in the list sets SelectedItem.
            ItemListView.SetBinding(SelectableItemsView.SelectedItemProperty, nameof(OrderItemSearchViewModel.SelectedItem), BindingMode.TwoWay);
        }
    }
}
