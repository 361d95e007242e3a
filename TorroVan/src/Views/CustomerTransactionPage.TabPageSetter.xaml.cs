/*
 * Keeps a tabbed customer transaction screen in step with its selected tab. When the page appears
 * and when the user switches tabs, the same helper checks which child page is current, tells that
 * page it has appeared and sets the matching title. It also holds a factory for a list cell
 * template that shows one bill summary row.
 */
using TorroVan.Common;
using TorroVan.Controls;
using CyveZo;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerTransactionPage : TabbedPage
    {
        public CustomerTransactionPage()
        {
            InitializeComponent();
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Usage", "WPF0002:Auto replaced text change", Justification = "<Pending>")]
        protected override void OnCurrentPageChanged()
        {
            // Runs on every tab switch, so the newly selected tab refreshes itself and the title
            // follows it.
            initilizePageSetter();
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Repeats the check when the whole page appears, so the current tab also refreshes
            // when this screen is shown again.
            initilizePageSetter();

        }

        private void initilizePageSetter()
        {
            // Only the billing and payment tabs are handled; any other current page leaves the
            // title unchanged and gets no appear call.
            if (CurrentPage == billingPage)
            {
                billingPage.OnPageAppear();
                PageTitle = "BILLS";
            }

            if (CurrentPage == paymentPage)
            {
                paymentPage.OnPageAppear();
                PageTitle = "RECEIPTS";
            }
        }

        private static DataTemplate CreateBillSummaryTemplate()
        {
            // Each cell gets its own five labels, stacked vertically and bound by property name
            // through nameof, so renaming a property on the bill summary type breaks the build
            // instead of silently leaving a label blank.
            return new DataTemplate(() =>
            {
                var billNoLabel = new Label();
                billNoLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetCustomerWiseBillSummaryType.BillNo));

                var invoiceDateLabel = new Label();
                invoiceDateLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetCustomerWiseBillSummaryType.InvoiceDate));

                var grandTotalLabel = new Label();
                grandTotalLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetCustomerWiseBillSummaryType.GrandTotal));

                var balanceLabel = new Label();
                balanceLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetCustomerWiseBillSummaryType.Balance));

                var dueDateLabel = new Label();
                dueDateLabel.SetBinding(Label.TextProperty, nameof(MobOnlineGetCustomerWiseBillSummaryType.DueDate));

                var layout = new StackLayout
                {
                    Children =
                    {
                        billNoLabel,
                        invoiceDateLabel,
                        grandTotalLabel,
                        balanceLabel,
                        dueDateLabel
                    }
                };

                return new ViewCell { View = layout };
            });
        }
    }
}
