/*
 * Builds the stock-transfer item search page, whose list rows are built in code. When the page is
 * constructed, it stores the view model of the current page in a field and then loads its XAML. A
 * static factory returns a DataTemplate that creates one ViewCell per item. Each cell's labels and
 * inputs are bound by property name to that item, so typing a quantity, choosing a unit or
 * toggling inclusion writes straight back to the item.
 */
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using TorroVan.Models;
using TorroVan.Services;
using TorroVan.ViewModels;

using TelmeVel.UITools;

using CyveZo;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StkTransferOutItemSearchPage : ContentPage
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this lookup happens before
        /// InitializeComponent. The BindingContext of the first tuple element must be a
        /// StkTransferOutItemSearchViewModel, or the cast throws and the page cannot be created.
        /// </summary>
        private StkTransferOutItemSearchViewModel vm = 
          (StkTransferOutItemSearchViewModel)BarcodeReader.I.Vfx.FindCurrentPage(BarcodeReader.I.Vfx.CurrentPage).Item1.BindingContext;

        public StkTransferOutItemSearchPage()
        {
            InitializeComponent();
        }

        private static DataTemplate CreateItemTemplate()
        {
            // The factory runs for each cell created. Its bindings have no source yet and resolve
            // against the row's item once the list sets the cell's BindingContext.
            return new DataTemplate(() =>
            {
                var itemNameLabel = new Label { FontAttributes = FontAttributes.Bold };
                itemNameLabel.SetBinding(Label.TextProperty,
                    nameof(MobOnlineGetItemListWithPriceType.ItemName));

                var stockBalanceLabel = new Label();
                stockBalanceLabel.SetBinding(Label.TextProperty,
                    nameof(MobOnlineGetItemListWithPriceType.StockBalance));

                var mrpLabel = new Label();
                mrpLabel.SetBinding(Label.TextProperty,
                    nameof(MobOnlineGetItemListWithPriceType.Mrp));

                var selRateLabel = new Label();
                selRateLabel.SetBinding(Label.TextProperty,
                    nameof(MobOnlineGetItemListWithPriceType.SelRate));

                // The numeric keyboard only shapes input; the two-way binding converts the text
                // back into StkTransferQty.
                var qtyEntry = new Entry { Keyboard = Keyboard.Numeric };
                qtyEntry.SetBinding(Entry.TextProperty,
                    nameof(MobOnlineGetItemListWithPriceType.StkTransferQty), BindingMode.TwoWay);

                var unitPicker = new Picker();
                unitPicker.SetBinding(Picker.ItemsSourceProperty,
                    nameof(MobOnlineGetItemListWithPriceType.InputUnitList));
                unitPicker.SetBinding(Picker.SelectedItemProperty,
                    nameof(MobOnlineGetItemListWithPriceType.InputUnit), BindingMode.TwoWay);

                var inTransferCheckBox = new CheckBox();
                inTransferCheckBox.SetBinding(CheckBox.IsCheckedProperty,
                    nameof(MobOnlineGetItemListWithPriceType.InCurrentStkTransfer), BindingMode.TwoWay);

                // Shows the same StkTransferQty as the entry, one-way, so it echoes typed values
                // when the item raises change notifications.
                var transferQtyLabel = new Label();
                transferQtyLabel.SetBinding(Label.TextProperty,
                    nameof(MobOnlineGetItemListWithPriceType.StkTransferQty));

                // Bound to the same flag as the checkbox, so each control follows the other
                // through the item.
                var inTransferSwitch = new Switch();
                inTransferSwitch.SetBinding(Switch.IsToggledProperty,
                    nameof(MobOnlineGetItemListWithPriceType.InCurrentStkTransfer), BindingMode.TwoWay);

                // Four rows: the name; then balance, MRP and rate; then quantity, unit and
                // checkbox; then the quantity echo and switch.
                var layout = new StackLayout
                {
                    Children =
                    {
                        itemNameLabel,
                        new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            Children = { stockBalanceLabel, mrpLabel, selRateLabel }
                        },
                        new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            Children = { qtyEntry, unitPicker, inTransferCheckBox }
                        },
                        new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            Children = { transferQtyLabel, inTransferSwitch }
                        }
                    }
                };

                return new ViewCell { View = layout };
            });
        }
    }
}
