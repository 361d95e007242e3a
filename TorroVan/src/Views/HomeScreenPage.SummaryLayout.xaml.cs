/*
 * Builds the home page from its XAML, toggles a filter pop-up on view-model messages, and adds a
 * pull-to-refresh summary of bound labels and a transaction list. Loading comes first because the
 * message wiring and the summary both read the loaded tree; every binding is a path resolved
 * against the inherited BindingContext.
 */
using TorroVan.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class HomeScreenPage : ContentPage
    {
        public HomeScreenPage()
        {
            // Must run first: FindByName and the Content check below both need the XAML-built
            // tree.
            InitializeComponent();

            ContentView PopUpConfigFilter = this.FindByName<ContentView>("PopUpConfigFilter");

            // Both handlers copy the sender's flag instead of forcing true or false, so the pop-up
            // matches the view model's state whichever message arrives.
            MessagingCenter.Subscribe<HomeScreenViewModel>(this, "Show_ConfigFilter_PopUp",
                (HomeScreenViewModel) =>
                {
                    PopUpConfigFilter.IsVisible = HomeScreenViewModel.IsVisible_ConfigFilter_PopUp;
                });

            MessagingCenter.Subscribe<HomeScreenViewModel>(this, "Hide_ConfigFilter_PopUp",
                (HomeScreenViewModel) =>
                {
                    PopUpConfigFilter.IsVisible = HomeScreenViewModel.IsVisible_ConfigFilter_PopUp;
                });

            AddSummaryLayout();
        }

        private void AddSummaryLayout()
        {
            var summaryStack = new StackLayout();
            summaryStack.Children.Add(CreateBoundLabel(nameof(HomeScreenViewModel.SalesmanName)));
            summaryStack.Children.Add(CreateBoundLabel(nameof(HomeScreenViewModel.GodownName)));
            summaryStack.Children.Add(CreateBoundLabel(nameof(HomeScreenViewModel.SalesInvoiceSeries)));
            summaryStack.Children.Add(CreateBoundLabel(nameof(HomeScreenViewModel.SalesOrderSeries)));
            summaryStack.Children.Add(CreateBoundLabel(nameof(HomeScreenViewModel.ReceiptSeries)));
            summaryStack.Children.Add(CreateBoundLabel(nameof(HomeScreenViewModel.PaymentSeries)));
            summaryStack.Children.Add(CreateBoundLabel(nameof(HomeScreenViewModel.StockJournalSeries)));
            summaryStack.Children.Add(CreateBoundLabel(nameof(HomeScreenViewModel.BillingMode)));
            summaryStack.Children.Add(CreateBoundLabel(nameof(HomeScreenViewModel.PrintingMode)));

            var summaryList = new CollectionView();
            summaryList.SetBinding(ItemsView.ItemsSourceProperty, nameof(HomeScreenViewModel.TransactionSummary));
            summaryStack.Children.Add(summaryList);

            var refreshView = new RefreshView
            {
                Content = new ScrollView { Content = summaryStack }
            };
            refreshView.SetBinding(RefreshView.CommandProperty, nameof(HomeScreenViewModel.LoadReportCommand));
            // TwoWay lets a pull gesture set IsBusy to true and lets the view model end the
            // spinner by setting it back to false.
            refreshView.SetBinding(RefreshView.IsRefreshingProperty, nameof(HomeScreenViewModel.IsBusy), BindingMode.TwoWay);

            // A layout root gets the summary at index 0, above its XAML children; a null root is
            // replaced outright; any other single-view root is left unchanged.
            if (Content is Layout<View> pageLayout)
            {
                pageLayout.Children.Insert(0, refreshView);
            }
            else if (Content == null)
            {
                Content = refreshView;
            }
        }

        /// <summary>
        /// An unknown path leaves the text empty rather than throwing.
        /// </summary>
        private static Label CreateBoundLabel(string path)
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, path);
            return label;
        }
    }

}
