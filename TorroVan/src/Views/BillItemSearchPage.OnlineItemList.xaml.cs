/*
 * Builds the item-list cell template in code and, each time the page appears, fetches priced items
 * from the device service and shows them in the popup list. The constructor installs the template
 * and binds MainBillGrid to a wrapper around _ItemLists. OnAppearing then calls LoadItems.
 * LoadItems fades the animation view, queries with a row limit that depends on GlobVar.IpMode,
 * stores the result in ItemLists and _ItemListsVsCaches, and points PopItemList at it. Failures
 * are shown in a message box and written to the log file.
 */
using System;
using TorroVan.Models;
using CyveZo;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Xamarin.Essentials;


namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillItemSearchPage : ContentPage
    {
        /// <summary>
        /// Cleared at the start of each load, then replaced by the fetched collection rather than
        /// refilled.
        /// </summary>
        public ObservableCollection<MobOnlineGetItemListWithPriceType> ItemLists { get; set; } = new ObservableCollection<MobOnlineGetItemListWithPriceType>();
        public ObservableCollection<MobOnlineGetItemListWithPriceType> _ItemLists { get; set; } = new ObservableCollection<MobOnlineGetItemListWithPriceType>();
        /// <summary>
        /// Holds the latest fetched result and is the collection PopItemList displays.
        /// </summary>
        public ObservableCollection<MobOnlineGetItemListWithPriceType> _ItemListsVsCaches { get; set; } = new ObservableCollection<MobOnlineGetItemListWithPriceType>();

        public BillItemSearchPage()
        {
            InitializeComponent();

            PopItemList.ItemTemplate = CreateItemTemplate();
            // The grid is bound to the collection instance held in _ItemLists at construction
            // time; LoadItems neither refills nor replaces that property.
            MainBillGrid.BindingContext = new ItemsLists { ItemLists = _ItemLists };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, so returning to the page reloads the list with an empty
            // search.
            LoadItems();

        }

        private DataTemplate CreateItemTemplate()
        {
            // The factory runs once for each cell the list creates, so every row gets its own set
            // of controls.
            return new DataTemplate(() =>
            {
                var itemNameLabel = new Label { FontAttributes = FontAttributes.Bold };
                itemNameLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.ItemName));

                var maxQtyLabel = new Label();
                maxQtyLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.MaxQty));

                var stockBalanceLabel = new Label();
                stockBalanceLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.StockBalance));

                var mrpLabel = new Label();
                mrpLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.Mrp));

                var selRateLabel = new Label();
                selRateLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.SelRate));

                var billQtyEntry = new Entry { Keyboard = Keyboard.Numeric };
                // TwoWay, so a typed quantity is written back to the item's BillQty, which
                // billQtyLabel below also displays.
                billQtyEntry.SetBinding(Entry.TextProperty, nameof(MobOnlineGetItemListWithPriceType.BillQty), BindingMode.TwoWay);

                var inputUnitPicker = new Picker();
                inputUnitPicker.SetBinding(Picker.ItemsSourceProperty, nameof(MobOnlineGetItemListWithPriceType.InputUnitList));
                inputUnitPicker.SetBinding(Picker.SelectedItemProperty, nameof(MobOnlineGetItemListWithPriceType.InputUnit), BindingMode.TwoWay);

                var inCurrentBillCheckBox = new CheckBox();
                // Both this checkbox and the switch below read and write InCurrentBill on the same
                // item.
                inCurrentBillCheckBox.SetBinding(CheckBox.IsCheckedProperty, nameof(MobOnlineGetItemListWithPriceType.InCurrentBill), BindingMode.TwoWay);

                var billQtyLabel = new Label();
                billQtyLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.BillQty));

                var inCurrentBillSwitch = new Switch();
                inCurrentBillSwitch.SetBinding(Switch.IsToggledProperty, nameof(MobOnlineGetItemListWithPriceType.InCurrentBill), BindingMode.TwoWay);

                var detailsRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { maxQtyLabel, stockBalanceLabel, mrpLabel, selRateLabel }
                };

                var entryRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { billQtyEntry, inputUnitPicker, inCurrentBillCheckBox }
                };

                var summaryRow = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal,
                    Children = { billQtyLabel, inCurrentBillSwitch }
                };

                return new ViewCell
                {
                    View = new StackLayout
                    {
                        Children = { itemNameLabel, detailsRow, entryRow, summaryRow }
                    }
                };
            });
        }



        /// <summary>
        /// Declared async void, so callers cannot await it; any exception is handled in the catch
        /// block below.
        /// </summary>
        private async void LoadItems(string searchText = "")
        {
            try
            {
                // Fades the view to fully transparent and hides DetailedPopUp before the list is
                // cleared and reloaded.
                await AnimationView.FadeTo(0, 400); DetailedPopUp.IsVisible = false;
                ItemLists.Clear();
                int limit;
                // Example: with IpMode "sampleeatery" at most 10 rows are requested; any other
                // mode requests 50.
                limit = (GlobVar.IpMode == "sampleeatery")
                       ? 10
                       : 50;


                await Task.Run(async () =>
                {
                    // A blank or whitespace search sends a null term with "startsWith"; otherwise
                    // the text is sent with "contains". Offset is always 0, so only the first page
                    // is fetched.
                    var list =
                        (string.IsNullOrWhiteSpace(searchText))
                            ? await App.DeviceService.GetItemListWithPriceAsync(searchTerm: null, barcode: null, searchType: "startsWith", limit: limit, offset: 0)
                            : await App.DeviceService.GetItemListWithPriceAsync(searchTerm: searchText, barcode: null, searchType: "contains", limit: limit, offset: 0);

                    _ItemListsVsCaches = list;
                    ItemLists = list;
                });


                // Runs only after the background task completes, outside Task.Run.
                PopItemList.ItemsSource = _ItemListsVsCaches;  
                // Ends at 0.4 opacity, not full opacity.
                await AnimationView.FadeTo(0.4, 400);
            }
            catch (Exception er)
            {
                // The error is not rethrown, so the page stays with ItemLists cleared and the
                // previous ItemsSource still set.
                App.Core.Utils.ShowMessageBox($"Status 1 \n" +
                        $"Error: {er.Message}");
                App.Core.Logger.LogToFile($"ErrorFRM:ItemSearch 1 \n" +
                                      $"Error:{er.Message}\n" +
                                      $"StackTrace:{er.StackTrace}\n" +
                                      $"Trace OK");
               
                App.Core.Logger.LogToFile("ErrorFRM:ItemSearch 1 - Error block triggered complete");
            }
        }
    }
}
