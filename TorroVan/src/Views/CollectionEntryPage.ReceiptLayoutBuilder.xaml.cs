/*
 * Builds the receipt entry screen in code as one vertical stack of controls, each bound by path to
 * the page's binding context. Paths that start with ReceiptDat reach into a nested receipt object,
 * and the other paths read the view model directly. Editable fields use two-way bindings so user
 * input is written back to the bound properties.
 */
using TorroVan.ViewModels;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CollectionEntryPage : ContentPage
    {
        public CollectionEntryPage()
        {
            // Loads the compiled XAML for the page.
            InitializeComponent();
        }

        /// <summary>
        /// Returns a new control tree on every call, with no binding context of its own, so it
        /// binds against whatever context it inherits once placed in the page.
        /// </summary>
        private View BuildReceiptEntryLayout()
        {
            var customerName = new Label();
            customerName.SetBinding(Label.TextProperty, new Binding(nameof(CollectionEntryViewModel.CustomerName)));

            var amount = new Entry { Keyboard = Keyboard.Numeric };
            // The numeric keyboard only changes the on-screen keyboard, so the binding must
            // convert the entered text to the type of RecAmt.
            amount.SetBinding(Entry.TextProperty, new Binding("ReceiptDat.RecAmt", BindingMode.TwoWay));

            var isCash = new CheckBox();
            isCash.SetBinding(CheckBox.IsCheckedProperty, new Binding("ReceiptDat.IsCash", BindingMode.TwoWay));

            var chequeNo = new Entry();
            chequeNo.SetBinding(Entry.TextProperty, new Binding("ReceiptDat.ChqNo", BindingMode.TwoWay));

            var chequeDate = new DatePicker();
            chequeDate.SetBinding(DatePicker.DateProperty, new Binding("ReceiptDat.ChqDate", BindingMode.TwoWay));

            var bank = new Picker();
            bank.SetBinding(Picker.ItemsSourceProperty, new Binding(nameof(CollectionEntryViewModel.BankList)));
            // ItemsSource is bound before SelectedItem so the selected bank can be matched against
            // a loaded list.
            bank.SetBinding(Picker.SelectedItemProperty, new Binding(nameof(CollectionEntryViewModel.SelectedBank), BindingMode.TwoWay));

            var chequeDetails = new StackLayout
            {
                Children = { chequeNo, chequeDate, bank }
            };
            // The default one-way binding shows or hides the cheque number, date and bank together
            // whenever IsCredit changes on the receipt.
            chequeDetails.SetBinding(VisualElement.IsVisibleProperty, new Binding("ReceiptDat.IsCredit"));

            var isOnAccount = new CheckBox();
            isOnAccount.SetBinding(CheckBox.IsCheckedProperty, new Binding("ReceiptDat.IsOnAcc", BindingMode.TwoWay));

            var creditDetails = new StackLayout
            {
                Children = { isOnAccount }
            };
            // Uses the same IsCredit flag as the cheque panel, so the two panels always appear and
            // disappear together.
            creditDetails.SetBinding(VisualElement.IsVisibleProperty, new Binding("ReceiptDat.IsCredit"));

            var narration = new Editor();
            narration.SetBinding(Editor.TextProperty, new Binding("ReceiptDat.Narration", BindingMode.TwoWay));

            var billReferences = new CollectionView();
            billReferences.SetBinding(ItemsView.ItemsSourceProperty, new Binding(nameof(CollectionEntryViewModel.BillRefDetail)));

            var allocations = new CollectionView();
            // Shows RefVoucherList from the receipt, while the list above it reads BillRefDetail
            // from the view model.
            allocations.SetBinding(ItemsView.ItemsSourceProperty, new Binding("ReceiptDat.RefVoucherList"));

            return new StackLayout
            {
                Children =
                {
                    customerName,
                    amount,
                    isCash,
                    chequeDetails,
                    creditDetails,
                    narration,
                    billReferences,
                    allocations
                }
            };
        }
    }
}
