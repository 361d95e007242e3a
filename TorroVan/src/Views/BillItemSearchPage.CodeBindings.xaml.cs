/*
 * Connects the controls declared in the page's XAML to its binding context in code. Each path
 * resolves against whatever object is the page's BindingContext, so these bindings take effect
 * once a context is assigned. They cover the item being edited, the bill header and totals, and
 * the category filter.
 */
using TelmeVel.DataModels;
using CyveZo;
using TorroVan.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    
    public partial class BillItemSearchPage : ContentPage
    {
        public BillItemSearchPage()
        {
            // Must run before any SetBinding call, because it creates the named controls that the
            // following lines use.
            InitializeComponent();
            // TwoWay, so typing a percentage writes straight back into
            // SalesBillItem.LineSchemePercent.
            LineSchemePercentField.SetBinding(EntryField.EntryValueProperty, new Binding("SalesBillItem.LineSchemePercent", mode: BindingMode.TwoWay));
            // The scheme percent, scheme amount and free quantity fields all share
            // EnableSchemeEditing, so they are locked and unlocked together.
            LineSchemePercentField.SetBinding(VisualElement.IsEnabledProperty, new Binding("EnableSchemeEditing", mode: BindingMode.OneWay));
            LineSchemeAmountField.SetBinding(EntryField.EntryValueProperty, new Binding("SalesBillItem.LineSchemeAmount", mode: BindingMode.TwoWay));
            LineSchemeAmountField.SetBinding(VisualElement.IsEnabledProperty, new Binding("EnableSchemeEditing", mode: BindingMode.OneWay));
            FQTYField.SetBinding(EntryField.EntryValueProperty, new Binding("SalesBillItem.FQty", mode: BindingMode.TwoWay));
            FQTYField.SetBinding(VisualElement.IsEnabledProperty, new Binding("EnableSchemeEditing", mode: BindingMode.OneWay));
            // Taxable, tax total and line total are OneWay: the entries only display values the
            // bound item exposes and never write them back.
            TaxOTField.SetBinding(EntryField.EntryValueProperty, new Binding("SalesBillItem.Taxable", mode: BindingMode.OneWay));
            TAXTotField.SetBinding(EntryField.EntryValueProperty, new Binding("SalesBillItem.TaxTot", mode: BindingMode.OneWay));
            TotalAmtField.SetBinding(EntryField.EntryValueProperty, new Binding("SalesBillItem.LineTotal", mode: BindingMode.OneWay));
            // TwoWay, so a list the picker assigns to DynamicSource is pushed back into
            // SalesBillItem.ItemBillingHistoryList.
            BillingHistoryPicker.SetBinding(DynamicPicker.DynamicSourceProperty, new Binding("SalesBillItem.ItemBillingHistoryList", mode: BindingMode.TwoWay));
            VoucherNumberLabel.SetBinding(Label.TextProperty, new Binding("SalesBillData.VoucherNumber", mode: BindingMode.OneWay));
            BillDateLabel.SetBinding(Label.TextProperty, new Binding("SalesBillData.BillDate", mode: BindingMode.OneWay));
            GodownNameLabel.SetBinding(Label.TextProperty, new Binding("SalesBillData.GodownName", mode: BindingMode.OneWay));
            PriceListNameLabel.SetBinding(Label.TextProperty, new Binding("SalesBillData.LedgerInfo.PriceListName", mode: BindingMode.OneWay));
            SalesItemsListView.SetBinding(ListView.ItemsSourceProperty, new Binding("SalesBillData.SalesItems", mode: BindingMode.OneWay));
            // Only the cash button is TwoWay; checking it updates SalesBillData.IsCash.
            CashRadioButton.SetBinding(RadioButton.IsCheckedProperty, new Binding("SalesBillData.IsCash", mode: BindingMode.TwoWay));
            // OneWay, so the credit button only mirrors IsCredit, and checking it writes nothing
            // back.
            CreditRadioButton.SetBinding(RadioButton.IsCheckedProperty, new Binding("SalesBillData.IsCredit", mode: BindingMode.OneWay));
            LineDiscountTotalLabel.SetBinding(Label.TextProperty, new Binding("SalesBillData.LineDiscountTotalAmt", mode: BindingMode.OneWay));
            LineSchemeTotalLabel.SetBinding(Label.TextProperty, new Binding("SalesBillData.LineSchemeTotalAmt", mode: BindingMode.OneWay));
            TaxableAmountLabel.SetBinding(Label.TextProperty, new Binding("SalesBillData.TaxAbleAmt", mode: BindingMode.OneWay));
            TaxTotalLabel.SetBinding(Label.TextProperty, new Binding("SalesBillData.TaxTotal", mode: BindingMode.OneWay));
            GrandTotalLabel.SetBinding(Label.TextProperty, new Binding("SalesBillData.GrandTotal", mode: BindingMode.OneWay));
            // Toggling the switch writes EnableCategoryFilter back to the context.
            CategoryFilterSwitch.SetBinding(Switch.IsToggledProperty, new Binding("EnableCategoryFilter", mode: BindingMode.TwoWay));
            CategoryListView.SetBinding(ListView.ItemsSourceProperty, new Binding("ItemCategoryList", mode: BindingMode.OneWay));
        }
    }
}
