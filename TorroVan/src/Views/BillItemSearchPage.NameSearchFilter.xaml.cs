/*
 * Shows a searchable list of bill items. The constructor binds the page title, search text,
 * selection and category list to view-model properties, then fills the list with every item. Each
 * search text change rebuilds the list from the item name filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan.Services;
using TorroVan.ViewModels;
using TorroVan.Models;
using System.ComponentModel.DataAnnotations;
using CyveZo;
using TorroVan.Extentions;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillItemSearchPage : ContentPage
    {
        public BillItemSearchPage ()
		{
			InitializeComponent ();
            ApplyBindings();
            // An empty filter matches every item, so the list starts full.
            ItemListView.ItemsSource = GetItems("");

            searchBar.TextChanged += SearchBar_TextChanged;
        }

        void ApplyBindings()
        {
            BillItemSearch.SetBinding(Page.TitleProperty, nameof(BillItemSearchViewModel.Title));
            // The binding is two-way, so typed text also updates the view model's filter string.
            searchBar.SetBinding(SearchBar.TextProperty, nameof(BillItemSearchViewModel.ItemFilterString), BindingMode.TwoWay);
            ItemListView.SetBinding(SelectableItemsView.SelectedItemProperty, nameof(BillItemSearchViewModel.SelectedItem), BindingMode.TwoWay);
            ItemCategoryListView.SetBinding(ItemsView.ItemsSourceProperty, nameof(BillItemSearchViewModel.ItemCategoryList));
        }
      
        List<TelmeVel.DataModels.SalesItemsViewModel> GetItems(string stringFilter)
        {
            List<TelmeVel.DataModels.SalesItemsViewModel> listItems = new List<TelmeVel.DataModels.SalesItemsViewModel>();

            // The static item list is read on every call, so each search sees its current
            // contents.
            foreach(var itemCntr in BillItemSearchViewModel.BillItemUnitList)
            {
                // A null or empty filter keeps every item; otherwise the converted name must
                // contain the converted filter.
                if ((String.IsNullOrEmpty(stringFilter) ) || 
                    ( itemCntr.ItemName.ConvertAlphaNumericWithoutSpaceTo_Lower().Contains(stringFilter.ConvertAlphaNumericWithoutSpaceTo_Lower())))
                {
                    listItems.Add(itemCntr);

                }
            }

            return listItems;
        }

        void SearchBar_TextChanged(System.Object sender, Xamarin.Forms.TextChangedEventArgs e)
        {
            // A new list replaces the source on every text change rather than being updated in
            // place.
            ItemListView.ItemsSource = GetItems(e.NewTextValue);
        }
    }
}
