/*
 * Builds a customer information page in code: labels bound to CustomerData fields, a transaction
 * history list, three action buttons and a hidden pending-orders overlay. Static members hold one
 * shared page and a view model. ShowPage must run before the Set methods, which push data through
 * that model and set the page's binding context. Click handlers run on a background task guarded
 * by the shared ApplicationSettings.isApplicationLoading flag and send visible changes back to the
 * main thread.
 */
using TelmeVel.Class_x0020_Files.Common_x0020_Modules;
using CyveZo.Define_x0020_Classes.MTrn;
using TorroVan.ViewModels;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerInformationPage : ContentPage
    {
        /// <summary>
        /// The shared page exposed through Instance; ShowPage sets it and ClosePage clears it.
        /// </summary>
        private static CustomerInformationPage PopUpView;
        /// <summary>
        /// The model from the latest ShowPage call; the static Set methods forward data to it, and
        /// ClosePage leaves it unchanged.
        /// </summary>
        private static CustomerRegistrationViewModel pModel = null;

        /// <summary>
        /// Overlay built in InitializeComponent; the toolbar item shows it and its Ok button hides
        /// it.
        /// </summary>
        private ContentView PopUpPendingOrder;
        private CollectionView OrderHistoryListView;

        public CustomerInformationPage()
        {
            InitializeComponent();
        }
        public static CustomerInformationPage Instance
        {
            get
            {
                return PopUpView;
            }
        }
        /// <summary>
        /// The model is replaced on every call, but a page is created only when none exists, so a
        /// second call keeps the existing page while switching the model.
        /// </summary>
        public static void ShowPage(CustomerRegistrationViewModel parentModel)
        {
            pModel = parentModel;
            if (PopUpView != null)
                return;
            PopUpView = new CustomerInformationPage();
        }

        /// <summary>
        /// Clears only the static page reference, so the next ShowPage builds a new page.
        /// </summary>
        public static void ClosePage()
        {
            PopUpView = null;
        }

        public static void SetPendingOrderDataContext(clsCustomerPendingOrders orderdata)
        {
            pModel.SetPendingOrders(orderdata);
        }

        public static void SetCustomerDataContext(clsCustomerDataBasic customerData)
        {
            // The whole page binds to whatever SetCustomerDataNew returns, so paths such as
            // CustomerData.LedgerName, Title, CustomerTransactionHistory and CustomerPendingOrder
            // resolve against that object.
            Instance.BindingContext = pModel.SetCustomerDataNew(customerData);
        }

        public static void SetCustomerTransactionHistoryDataContext(ObservableCollection<clsCustomerTransactionHistory> transHistory)
        {
            pModel.SetCustomerTransactionHistory(transHistory);
        }

        private static Color GetResourceColor(string key)
        {
            // The key must be present in the application resources and hold a Color, or the cast
            // fails.
            return (Color)Application.Current.Resources[key];
        }

        private static double BodyFontSize
        {
            get
            {
                // Asks the platform for its Body text size for labels each time the property is
                // read.
                return Device.GetNamedSize(NamedSize.Body, typeof(Label));
            }
        }

        private static Label CreateCaptionLabel(string text, int row)
        {
            var label = new Label
            {
                Text = text,
                TextColor = Color.MidnightBlue,
                FontSize = BodyFontSize
            };
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 0);
            return label;
        }

        /// <summary>
        /// Puts the label in column 1 with a one-way binding relative to the binding context. For
        /// example, ("CustomerData.BalAmt", 3) shows BalAmt in row 3, beside the "Outstanding:"
        /// caption.
        /// </summary>
        private static Label CreateValueLabel(string path, int row)
        {
            var label = new Label
            {
                TextColor = Color.MidnightBlue,
                FontSize = BodyFontSize
            };
            label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
            Grid.SetRow(label, row);
            Grid.SetColumn(label, 1);
            return label;
        }

        /// <summary>
        /// Only the column is set, so the label stays in row 0 of its header grid.
        /// </summary>
        private static Label CreateHeaderLabel(string text, int column, TextAlignment alignment)
        {
            var label = new Label
            {
                Text = text,
                TextColor = Color.MidnightBlue,
                HorizontalTextAlignment = alignment
            };
            Grid.SetColumn(label, column);
            return label;
        }

        private static Label CreateOrderHeaderLabel(string text, int column)
        {
            var label = new Label
            {
                Text = text,
                Margin = new Thickness(0),
                HorizontalTextAlignment = TextAlignment.Start,
                TextColor = Color.MidnightBlue,
                FontSize = 20d
            };
            Grid.SetColumn(label, column);
            return label;
        }

        /// <summary>
        /// Styled with the "Primary" resource and connected to the given click handler.
        /// </summary>
        private Button CreateActionButton(string text, int column, System.EventHandler clicked)
        {
            var button = new Button
            {
                Text = text,
                Margin = new Thickness(0, 0, 0, 0),
                BackgroundColor = GetResourceColor("Primary"),
                TextColor = Color.White
            };
            Grid.SetColumn(button, column);
            button.Clicked += clicked;
            return button;
        }

        /// <summary>
        /// Stacks two children in an AbsoluteLayout. The main grid has rows of 170 for customer
        /// details, 20 for the history title, 20 for column headers, a star row for the history
        /// list and 50 for the buttons. The pending-orders overlay is added last so it draws on
        /// top. Its proportional bounds (0,0,1,1) with AbsoluteLayoutFlags.All make it cover the
        /// whole page.
        /// </summary>
        private void InitializeComponent()
        {
            Shell.SetNavBarIsVisible(this, true);
            SetBinding(Page.TitleProperty, new Binding("Title"));

            var pendingOrdersItem = new ToolbarItem { Text = "Pending Orders" };
            pendingOrdersItem.Clicked += PendingOrders_Clicked;
            ToolbarItems.Add(pendingOrdersItem);

            var rootLayout = new AbsoluteLayout
            {
                BackgroundColor = GetResourceColor("Accent"),
                Padding = new Thickness(0),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var outerGrid = new Grid
            {
                Margin = new Thickness(5),
                Padding = new Thickness(0),
                BackgroundColor = Color.White
            };
            outerGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            outerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var mainGrid = new Grid
            {
                Margin = new Thickness(5, 0, 5, 0),
                Padding = new Thickness(0, 0, 0, 0),
                RowSpacing = 0d
            };
            Grid.SetRow(mainGrid, 0);
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(170) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            mainGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(50) });

            // Customer details
            var customerGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                RowSpacing = 0d
            };
            Grid.SetRow(customerGrid, 0);
            customerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            for (int i = 0; i < 7; i++)
                customerGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
            customerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
            customerGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var nameCaption = CreateCaptionLabel("Name :", 0);
            nameCaption.FontAttributes = FontAttributes.Bold;
            customerGrid.Children.Add(nameCaption);
            var nameValue = CreateValueLabel("CustomerData.LedgerName", 0);
            nameValue.FontAttributes = FontAttributes.Bold;
            customerGrid.Children.Add(nameValue);
            customerGrid.Children.Add(CreateCaptionLabel("Address :", 1));
            customerGrid.Children.Add(CreateValueLabel("CustomerData.Add1", 1));
            customerGrid.Children.Add(CreateCaptionLabel("GSTIN :", 2));
            customerGrid.Children.Add(CreateValueLabel("CustomerData.TinNo", 2));
            customerGrid.Children.Add(CreateCaptionLabel("Outstanding:", 3));
            customerGrid.Children.Add(CreateValueLabel("CustomerData.BalAmt", 3));
            customerGrid.Children.Add(CreateCaptionLabel("Pending Bills:", 4));
            customerGrid.Children.Add(CreateValueLabel("CustomerData.PendingBillCount", 4));
            customerGrid.Children.Add(CreateCaptionLabel("Pending Days:", 5));
            customerGrid.Children.Add(CreateValueLabel("CustomerData.PendingBillDayCount", 5));
            customerGrid.Children.Add(CreateCaptionLabel("Price List:", 6));
            customerGrid.Children.Add(CreateValueLabel("CustomerData.PriceListName", 6));
            mainGrid.Children.Add(customerGrid);

            // Transaction history title
            var historyTitleGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                BackgroundColor = GetResourceColor("GridHeader"),
                RowSpacing = 0d
            };
            Grid.SetRow(historyTitleGrid, 1);
            historyTitleGrid.Children.Add(new Label
            {
                Text = "Transaction History",
                FontAttributes = FontAttributes.Italic,
                TextColor = Color.MidnightBlue,
                FontSize = BodyFontSize
            });
            mainGrid.Children.Add(historyTitleGrid);

            // Transaction history column headers
            var historyHeaderGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(0, 0, 0, 0),
                BackgroundColor = GetResourceColor("GridHeader"),
                RowSpacing = 0d,
                ColumnSpacing = 0d
            };
            Grid.SetRow(historyHeaderGrid, 2);
            historyHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
            historyHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70) });
            historyHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70) });
            historyHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(60) });
            historyHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70) });
            historyHeaderGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(20) });
            historyHeaderGrid.Children.Add(CreateHeaderLabel("Date", 0, TextAlignment.Start));
            historyHeaderGrid.Children.Add(CreateHeaderLabel("Voucher", 1, TextAlignment.Start));
            historyHeaderGrid.Children.Add(CreateHeaderLabel("Credit", 2, TextAlignment.End));
            historyHeaderGrid.Children.Add(CreateHeaderLabel("Debit", 3, TextAlignment.End));
            historyHeaderGrid.Children.Add(CreateHeaderLabel("Balance", 4, TextAlignment.End));
            mainGrid.Children.Add(historyHeaderGrid);

            // Transaction history list
            var transactionHistoryView = new CollectionView
            {
                SelectionMode = SelectionMode.Single,
                ItemTemplate = new DataTemplate(LoadTransactionHistoryItemTemplate)
            };
            Grid.SetRow(transactionHistoryView, 3);
            transactionHistoryView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("CustomerTransactionHistory", BindingMode.OneWay));
            mainGrid.Children.Add(transactionHistoryView);

            // Action buttons
            var buttonGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, 0),
                Padding = new Thickness(5),
                VerticalOptions = LayoutOptions.End
            };
            Grid.SetRow(buttonGrid, 4);
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            buttonGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            buttonGrid.Children.Add(CreateActionButton("New Order", 0, New_Order_Clicked));
            buttonGrid.Children.Add(CreateActionButton("Receipt", 1, Receipt_Clicked));
            buttonGrid.Children.Add(CreateActionButton("Return", 2, Return_Clicked));
            mainGrid.Children.Add(buttonGrid);

            outerGrid.Children.Add(mainGrid);
            rootLayout.Children.Add(outerGrid);

            // Pending orders pop-up
            PopUpPendingOrder = new ContentView
            {
                StyleId = "PopUpPendingOrder",
                Padding = new Thickness(10, 0),
                BackgroundColor = Color.FromHex("#C0808080"),
                IsVisible = false
            };
            AbsoluteLayout.SetLayoutBounds(PopUpPendingOrder, new Rectangle(0, 0, 1, 1));
            AbsoluteLayout.SetLayoutFlags(PopUpPendingOrder, AbsoluteLayoutFlags.All);

            var popUpFrameGrid = new Grid
            {
                Margin = new Thickness(3),
                Padding = new Thickness(2),
                BackgroundColor = GetResourceColor("Accent"),
                RowSpacing = 0d
            };

            var popUpGrid = new Grid
            {
                Margin = new Thickness(3),
                Padding = new Thickness(2),
                BackgroundColor = Color.White
            };
            popUpGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });
            popUpGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });
            popUpGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(40) });

            var orderHeaderGrid = new Grid();
            Grid.SetRow(orderHeaderGrid, 0);
            Grid.SetColumn(orderHeaderGrid, 0);
            orderHeaderGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            orderHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
            orderHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(100) });
            orderHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(140) });
            orderHeaderGrid.Children.Add(CreateOrderHeaderLabel("Order No", 0));
            orderHeaderGrid.Children.Add(CreateOrderHeaderLabel("Order Date", 1));
            orderHeaderGrid.Children.Add(CreateOrderHeaderLabel("Order Value", 2));
            popUpGrid.Children.Add(orderHeaderGrid);

            OrderHistoryListView = new CollectionView
            {
                StyleId = "OrderHistoryListView",
                SelectionMode = SelectionMode.Single,
                ItemTemplate = new DataTemplate(LoadPendingOrderItemTemplate)
            };
            Grid.SetRow(OrderHistoryListView, 1);
            OrderHistoryListView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("CustomerPendingOrder", BindingMode.OneWay));
            popUpGrid.Children.Add(OrderHistoryListView);

            var okButton = new Button
            {
                Text = "Ok",
                Margin = new Thickness(3, 3, 3, 0)
            };
            Grid.SetRow(okButton, 2);
            okButton.Clicked += OrderHistory_Ok_Clicked;
            popUpGrid.Children.Add(okButton);

            popUpFrameGrid.Children.Add(popUpGrid);
            PopUpPendingOrder.Content = popUpFrameGrid;
            rootLayout.Children.Add(PopUpPendingOrder);

            Content = rootLayout;
        }

        /// <summary>
        /// Clicked Event for Show Pending Orders
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PendingOrders_Clicked(object sender, System.EventArgs e)
        {
            // The task checks the flag and then sets it, so a tap while the flag is set does
            // nothing. The finally block clears the flag once the UI work is queued, before that
            // work runs.
            Task.Factory.StartNew(() =>
            {
                if (ApplicationSettings.isApplicationLoading)
                    return;
                ApplicationSettings.isApplicationLoading = true;
                try
                {
                    Device.BeginInvokeOnMainThread(delegate ()
                    {
                        // Reads the model's static Instance, not pModel. When no instance exists,
                        // the overlay stays hidden; otherwise it shows and PendingOrderCount takes
                        // the count of CustomerPendingOrder.
                        if(CustomerRegistrationViewModel.Instance!=null)
                        {
                            PopUpPendingOrder.IsVisible = true;
                            CustomerRegistrationViewModel.Instance.PendingOrderCount =
                            CustomerRegistrationViewModel.Instance.CustomerPendingOrder.Count;
                        }
                        else
                        {
                            PopUpPendingOrder.IsVisible = false;
                        }
                    });
                }
                finally
                {
                    ApplicationSettings.isApplicationLoading = false;
                }
            });

        }

        /// <summary>
        /// Uses the same flag guard as the other handlers; finally always clears the flag once it
        /// has been set.
        /// </summary>
        private void New_Order_Clicked(object sender, System.EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                if (ApplicationSettings.isApplicationLoading)
                    return;
                ApplicationSettings.isApplicationLoading = true;
                try
                {
                }
                finally
                {
                    ApplicationSettings.isApplicationLoading = false;
                }
            });

        }

        private void Receipt_Clicked(object sender, System.EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                if (ApplicationSettings.isApplicationLoading)
                    return;
                ApplicationSettings.isApplicationLoading = true;
                try
                {
                }
                finally
                {
                    ApplicationSettings.isApplicationLoading = false;
                }
            });

        }

        private void Return_Clicked(object sender, System.EventArgs e)
        {
            Task.Factory.StartNew(() =>
            {
                if (ApplicationSettings.isApplicationLoading)
                    return;
                ApplicationSettings.isApplicationLoading = true;
                try
                {

                }
                finally
                {
                    ApplicationSettings.isApplicationLoading = false;
                }
            });

        }
        private void OrderHistory_Ok_Clicked(object sender, System.EventArgs e)
        {
            // Follows the same pattern, so the Ok button is ignored while another handler holds
            // the flag.
            Task.Factory.StartNew(() =>
            {
                if (ApplicationSettings.isApplicationLoading)
                    return;
                ApplicationSettings.isApplicationLoading = true;
                try
                {
                    Device.BeginInvokeOnMainThread(delegate ()
                    {
                        // Changing visibility must happen on the main thread, so it is done inside
                        // BeginInvokeOnMainThread.
                        PopUpPendingOrder.IsVisible = false;
                    });
                }
                finally
                {
                    ApplicationSettings.isApplicationLoading = false;
                }
            });

        }

    }
}
