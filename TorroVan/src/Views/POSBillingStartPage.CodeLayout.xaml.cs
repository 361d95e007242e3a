/*
 * Builds, in code rather than XAML, the views for the billing page's customer flow: a new-customer
 * form, a searchable customer list, and three history lists. Each helper creates controls and
 * binds them by property path, so the paths resolve against whatever binding context the returned
 * view inherits once it is placed on the page. Data moves through those bindings, not through
 * event handlers. The customer list and two of the history lists bind their refresh indicator to
 * the same IsBusy value.
 */
using TorroVan.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using CyveZo;
using Newtonsoft.Json;

namespace TorroVan.Views
{
    public partial class POSBillingStartPage : TabbedPage
    {
        private View CreateNewCustomerDetailsLayout()
        {
            // Entry.Text binds two-way by default, so whatever the user types is written straight
            // into the matching NewCustomer property, with no save step in this method.
            var mobileEntry = new Entry();
            mobileEntry.SetBinding(Entry.TextProperty, "NewCustomer.Mobile");

            var phoneEntry = new Entry();
            phoneEntry.SetBinding(Entry.TextProperty, "NewCustomer.Phone");

            var emailEntry = new Entry();
            emailEntry.SetBinding(Entry.TextProperty, "NewCustomer.EmailId");

            var statePicker = new Picker();
            statePicker.SetBinding(Picker.ItemsSourceProperty, "NewCustomer.State");
            // The State list fills the picker, and the two-way SelectedItem binding writes the
            // user's choice back to SelectedState. The area, category and group pickers below use
            // the same source-plus-selection pairing.
            statePicker.SetBinding(Picker.SelectedItemProperty, "NewCustomer.SelectedState", BindingMode.TwoWay);

            var areaPicker = new Picker();
            areaPicker.SetBinding(Picker.ItemsSourceProperty, "NewCustomer.Area");
            areaPicker.SetBinding(Picker.SelectedItemProperty, "NewCustomer.SelectedArea", BindingMode.TwoWay);

            var customerCategoryPicker = new Picker();
            customerCategoryPicker.SetBinding(Picker.ItemsSourceProperty, "NewCustomer.CustomerCat");
            customerCategoryPicker.SetBinding(Picker.SelectedItemProperty, "NewCustomer.SelectedCustomerCat", BindingMode.TwoWay);

            var customerGroupPicker = new Picker();
            customerGroupPicker.SetBinding(Picker.ItemsSourceProperty, "NewCustomer.CustomerGrp");
            customerGroupPicker.SetBinding(Picker.SelectedItemProperty, "NewCustomer.SelectedCustomerGrp", BindingMode.TwoWay);

            var foodLicenceEntry = new Entry();
            foodLicenceEntry.SetBinding(Entry.TextProperty, "NewCustomer.FoodLicNo");

            var drugLicenceEntry = new Entry();
            drugLicenceEntry.SetBinding(Entry.TextProperty, "NewCustomer.DrugLicNo");

            return new StackLayout
            {
                Children =
                {
                    mobileEntry,
                    phoneEntry,
                    emailEntry,
                    statePicker,
                    areaPicker,
                    customerCategoryPicker,
                    customerGroupPicker,
                    foodLicenceEntry,
                    drugLicenceEntry
                }
            };
        }

        private View CreateCustomerSelectionLayout()
        {
            var customerSearchBar = new SearchBar();
            // SearchCommand fires only when the search is submitted, not on each keystroke. No
            // SearchCommandParameter is bound to the bar's own text, so the command receives the
            // entered term.
            customerSearchBar.SetBinding(SearchBar.SearchCommandProperty, "FilterCommand");
            // The bar's current Text is passed as the command parameter, so when the user submits
            // "ra", FilterCommand receives "ra".
            customerSearchBar.SetBinding(SearchBar.SearchCommandParameterProperty, new Binding("Text", source: customerSearchBar));

            var customerListView = new ListView();
            customerListView.SetBinding(ListView.RefreshCommandProperty, "LoadCustomerCommand");
            // IsBusy is shared with the order and billing history lists, so while it is true each
            // of them shows its refresh indicator. The two-way mode lets a pull gesture set it to
            // true before LoadCustomerCommand runs.
            customerListView.SetBinding(ListView.IsRefreshingProperty, "IsBusy", BindingMode.TwoWay);
            customerListView.SetBinding(ListView.ItemsSourceProperty, "CustomerList");
            // Two-way binding means a tap on a row stores that customer in SelectedCustomer, and
            // setting SelectedCustomer from the view model highlights the matching row.
            customerListView.SetBinding(ListView.SelectedItemProperty, "SelectedCustomer", BindingMode.TwoWay);

            return new StackLayout
            {
                Children =
                {
                    customerSearchBar,
                    customerListView
                }
            };
        }

        private ListView CreateOrderHistoryListView()
        {
            var orderHistoryListView = new ListView();
            // Pulling sets the shared IsBusy through the two-way binding and runs
            // RefreshOrderHistoryCommand. Rows come from CustomerRecentOrderHistory.
            orderHistoryListView.SetBinding(ListView.RefreshCommandProperty, "RefreshOrderHistoryCommand");
            orderHistoryListView.SetBinding(ListView.IsRefreshingProperty, "IsBusy", BindingMode.TwoWay);
            orderHistoryListView.SetBinding(ListView.ItemsSourceProperty, "CustomerRecentOrderHistory");
            return orderHistoryListView;
        }

        private ListView CreateBillingHistoryListView()
        {
            var billingHistoryListView = new ListView();
            // Follows the same pattern as the order history list, with its own refresh command and
            // CustomerRecentBillingHistory as the row source.
            billingHistoryListView.SetBinding(ListView.RefreshCommandProperty, "RefreshBillingHistoryCommand");
            billingHistoryListView.SetBinding(ListView.IsRefreshingProperty, "IsBusy", BindingMode.TwoWay);
            billingHistoryListView.SetBinding(ListView.ItemsSourceProperty, "CustomerRecentBillingHistory");
            return billingHistoryListView;
        }

        private ListView CreateCollectionHistoryListView()
        {
            var collectionHistoryListView = new ListView();
            // Only the refresh command is bound here, so this list takes neither rows nor a busy
            // state from the view model.
            collectionHistoryListView.SetBinding(ListView.RefreshCommandProperty, "RefreshCollectionHistoryCommand");
            return collectionHistoryListView;
        }
    }
}
