/*
 * Builds a stock-transfer-in item search page whose rows display and edit properties of
 * MobOnlineGetItemListWithPriceType items. The constructor loads the XAML-defined page.
 * CreateItemTemplate produces a cell template in code, binding each row's controls to the item set
 * as that row's BindingContext.
 */
using TorroVan.CommonAll;
using TorroVan.ViewModels;
using CyveZo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Views\\StkTransferInItemSearchPage.xaml")]
    public partial class StkTransferInItemSearchPage : ContentPage
    {
        public StkTransferInItemSearchPage()
        {
            // Loads the XAML markup, so elements it defines exist only after this call.
            InitializeComponent();
        }

        /// <summary>
        /// Each cell stacks item details (name, stock balance, MRP, selling rate) above editable
        /// transfer inputs.
        /// </summary>
        private DataTemplate CreateItemTemplate()
        {
            // The factory lambda runs once per created cell, so every row gets its own control
            // instances.
            return new DataTemplate(() =>
            {
                var itemNameLabel = new Label();
                // Bindings name only a path; they resolve against the row item supplied as the
                // cell's BindingContext.
                itemNameLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.ItemName));

                var stockBalanceLabel = new Label();
                stockBalanceLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.StockBalance));

                var mrpLabel = new Label();
                mrpLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.Mrp));

                var selRateLabel = new Label();
                selRateLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.SelRate));

                var qtyEntry = new Entry { Keyboard = Keyboard.Numeric };
                // TwoWay pushes the typed quantity back into the row item.
                qtyEntry.SetBinding(Entry.TextProperty, nameof(MobOnlineGetItemListWithPriceType.StkTransferQty), BindingMode.TwoWay);

                var unitPicker = new Picker();
                unitPicker.SetBinding(Picker.ItemsSourceProperty, nameof(MobOnlineGetItemListWithPriceType.InputUnitList));
                // The picker lists the item's own units and writes the chosen one back to
                // InputUnit.
                unitPicker.SetBinding(Picker.SelectedItemProperty, nameof(MobOnlineGetItemListWithPriceType.InputUnit), BindingMode.TwoWay);

                var inTransferCheckBox = new CheckBox();
                inTransferCheckBox.SetBinding(CheckBox.IsCheckedProperty, nameof(MobOnlineGetItemListWithPriceType.InCurrentStkTransfer), BindingMode.TwoWay);

                var transferQtyLabel = new Label();
                // This label shows the same StkTransferQty value that the entry above edits.
                transferQtyLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.StkTransferQty));

                var inTransferSwitch = new Switch();
                // Both the checkbox and this switch bind TwoWay to InCurrentStkTransfer, so either
                // control can change that flag.
                inTransferSwitch.SetBinding(Switch.IsToggledProperty, nameof(MobOnlineGetItemListWithPriceType.InCurrentStkTransfer), BindingMode.TwoWay);

                var layout = new StackLayout
                {
                    Children =
                    {
                        itemNameLabel,
                        stockBalanceLabel,
                        mrpLabel,
                        selRateLabel,
                        qtyEntry,
                        unitPicker,
                        inTransferCheckBox,
                        transferQtyLabel,
                        inTransferSwitch
                    }
                };

                // The layout is wrapped in a ViewCell so the template yields a cell rather than a
                // bare view.
                return new ViewCell { View = layout };
            });
        }
    }
}
