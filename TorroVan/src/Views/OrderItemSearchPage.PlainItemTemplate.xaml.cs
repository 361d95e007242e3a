/*
 * Builds the list-cell template for the order item search page, one cell per search result. Each
 * cell binds its controls by property name to the row object it is given as BindingContext. Both
 * OrderQty and InCurrentOrder are each shown by two controls, so edits in one control appear in
 * the other only when the row object raises change notification.
 */
using TelmeVel;
using CyveZo;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using TorroVan;
using Xamarin.Forms.Internals;

namespace TorroVan.Views
{
    public partial class OrderItemSearchPage : ContentPage
    {
        private DataTemplate CreateItemTemplate()
        {
            // The factory lambda runs each time the list needs a new cell, so every row gets its
            // own controls and bindings.
            return new DataTemplate(() =>
            {
                var itemNameLabel = new Label { FontAttributes = FontAttributes.Bold };
                // nameof gives a compile-time-checked property name, so renaming a row property
                // breaks the build rather than silently emptying the cell.
                itemNameLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.ItemName), BindingMode.OneWay);

                var maxQtyLabel = new Label();
                maxQtyLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.MaxQty), BindingMode.OneWay);

                var stockBalanceLabel = new Label();
                stockBalanceLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.StockBalance), BindingMode.OneWay);

                var mrpLabel = new Label();
                mrpLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.Mrp), BindingMode.OneWay);

                var selRateLabel = new Label();
                selRateLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.SelRate), BindingMode.OneWay);

                // Numeric only picks the on-screen keyboard and does not stop other text being
                // typed or pasted; the TwoWay binding converts the text back to OrderQty.
                var orderQtyEntry = new Entry { Keyboard = Keyboard.Numeric };
                orderQtyEntry.SetBinding(Entry.TextProperty, nameof(MobOnlineGetItemListWithPriceType.OrderQty), BindingMode.TwoWay);

                var inputUnitPicker = new Picker();
                inputUnitPicker.SetBinding(Picker.ItemsSourceProperty, nameof(MobOnlineGetItemListWithPriceType.InputUnitList), BindingMode.OneWay);
                // SelectedItem shows only when InputUnit matches an element of InputUnitList.
                inputUnitPicker.SetBinding(Picker.SelectedItemProperty, nameof(MobOnlineGetItemListWithPriceType.InputUnit), BindingMode.TwoWay);

                var inCurrentOrderCheckBox = new CheckBox();
                inCurrentOrderCheckBox.SetBinding(CheckBox.IsCheckedProperty, nameof(MobOnlineGetItemListWithPriceType.InCurrentOrder), BindingMode.TwoWay);

                var orderQtyLabel = new Label();
                // This OneWay label echoes the Entry above, so it shows typed quantities only when
                // OrderQty raises change notification.
                orderQtyLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetItemListWithPriceType.OrderQty), BindingMode.OneWay);

                var inCurrentOrderSwitch = new Switch();
                // Both the CheckBox and this Switch write InCurrentOrder, so toggling either
                // should flip the other.
                inCurrentOrderSwitch.SetBinding(Switch.IsToggledProperty, nameof(MobOnlineGetItemListWithPriceType.InCurrentOrder), BindingMode.TwoWay);

                // Rows are stacked as: name, then the stock and price figures, then the quantity
                // editor, then the quantity summary with its switch.
                return new StackLayout
                {
                    Padding = new Thickness(5),
                    Children =
                    {
                        itemNameLabel,
                        new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            Children = { maxQtyLabel, stockBalanceLabel, mrpLabel, selRateLabel }
                        },
                        new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            Children = { orderQtyEntry, inputUnitPicker, inCurrentOrderCheckBox }
                        },
                        new StackLayout
                        {
                            Orientation = StackOrientation.Horizontal,
                            Children = { orderQtyLabel, inCurrentOrderSwitch }
                        }
                    }
                };
            });
        }
    }
}
