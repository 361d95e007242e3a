/*
 * Connects the billing start page's gestures, swipe items and buttons to billing commands, and
 * builds in code the row template for its bill summary list. The constructor loads the XAML, hides
 * the navigation bar and installs the row template; it traces any exception and shows it in an
 * alert. Each handler picks a CommandTypes value, sometimes after a confirmation or an action
 * sheet, and awaits SendBillingCommand with a null second argument. Each row is a swipe view
 * around a five-column grid of bound labels, whose text colour follows data triggers on
 * OverDueFlag and Balance and which answers a double tap.
 */
using System;
using System.Linq;
using System.Xml.Serialization;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;

using Xamarin.Essentials;

using TorroVan.ViewModels;
using CyveZo;
using static CyveZo.DataTypes;
using TelmeVel;



namespace TorroVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class POSBillingStartPage : TabbedPage
    {



        // -------------------
        //      INIT CODE
        // -------------------

        // A page is a collection of views... like a container... like a view within a view.

        // Startup routine for the page.
        public POSBillingStartPage()
        {          
            // Straight from the book
            InitializeComponent();

            TraceEx.TraceInformation("POSBillingStartPage entered");

            try
            {
                TraceEx.TraceInformation("POSBillingStartPage try block entered, Initializing page components");
                InitializeComponent();
                
                // Hides the bar only when this page sits inside a NavigationPage; otherwise the
                // call has no visible effect.
                NavigationPage.SetHasNavigationBar(this, false);

                // Replaces any item template set in XAML with the one built in code below, so row
                // layout changes belong in CreateBillSummaryItemView.
                TheListView.ItemTemplate = LoadDataTemplate();

                TraceEx.TraceInformation("POSBillingStartPage try block exiting");
            }
            catch (Exception ex)
            {
                TraceEx.TraceException(ex);
                // A constructor can't await, so the alert is started and construction goes on
                // before the user dismisses it.
                DisplayAlert("Error Title", ex.Message, "OK");
            }

            TraceEx.TraceInformation("POSBillingStartPage exited");
        }

        // -------------------
        //     SWIPE CODE
        // -------------------


        // Right swipe ... e.g. this applies to the first two horizontal button bars
        public async void OnSwipeLeft(object sender, EventArgs e)
        {            
            // The sender and event args are not passed on; all of the gesture's work is done in
            // page_SwipeLeft.
            await page_SwipeLeft();
        }

        // Left Swipe
        public async void OnSwipeRight(object sender, EventArgs e)
        {
            // As with the left swipe, all of the gesture's work is done in page_SwipeRight.
            await page_SwipeRight();
        }

        public double getExpButtonCreditWidth()
        {            
            // Returns two-thirds of the button's laid-out width, e.g. a 150-unit button gives 100.
            // Before layout Xamarin.Forms reports Width as -1, which gives about -0.67.
            return ExpCreditBtn.Width * (2.0 / 3);
        }

        public double getExpButtonCashWidth()
        {
            return ExpCashBtn.Width * (2.0 / 3);
        }

        private async void SwipeView_RightItemInvoked(object sender, EventArgs e)
        {            
            // Sends Print when CashTypeBill matches CopyCash and PrintLarge otherwise.
            if (DataTypes.MobSalesBillType.CashTypeBill == DataTypes.MobSalesBillType.CopyCash)
            {
                await SendBillingCommand(DataTypes.CommandTypes.Print, null);
            }
            else
            {                
                await SendBillingCommand(DataTypes.CommandTypes.PrintLarge, null);
            }
        }

        private async void SwipeView_LeftItemInvoked(object sender, EventArgs e)
        {
            await SendBillingCommand(DataTypes.CommandTypes.ReprintLast, null);
        }

        // -------------------
        //      OTHER BTNS
        // -------------------

        private void SwipeView_LeftItemInvoked_1(object sender, EventArgs e)
        {

        }

        private void swipeRecallBill_SwipedCancelled(object sender, EventArgs e)
        {

        }

        private void swipeRecallBill_DragCompleted(object sender, EventArgs e)
        {
            
        }

        private async void swipeRecallBill_SwipedCancelled2(object sender, EventArgs e)
        {
            // Sends the recall command with no payload; what gets recalled is decided in
            // SendBillingCommand.
            await SendBillingCommand(DataTypes.CommandTypes.RecallLastRecord, null);
        }


        private async void ExpPrintBtn_Clicked(object sender, EventArgs e)
        {            

            await SendBillingCommand(DataTypes.CommandTypes.ExpPrint, null);            
        }

        private async void ExpCashBtn_Clicked(object sender, EventArgs e)
        {
            await SendBillingCommand(DataTypes.CommandTypes.ExpCashExport, null);
            // The success alert appears once the awaited command returns. Nothing here checks the
            // result, so it shows whenever SendBillingCommand completes without throwing.
            await App.Current.MainPage.DisplayAlert("Action Complete:", "Cash Sales Bill Saved Successfully.", "Ok");
        }

        private async void ExpCreditBtn_Clicked(object sender, EventArgs e)
        {
            await SendBillingCommand(DataTypes.CommandTypes.ExpCreditExport, null);
            await App.Current.MainPage.DisplayAlert("Action Complete:", "Credit Sales Bill Saved Successfully.", "Ok");

        }


        // For Mobility there are 4 options:
        // 1) CASH
        // 2) CREDIT
        // 3) CASH CREDIT
        // 4) EXCHANGE 
        private async void SwipeView_RightItemInvoked_1(object sender, EventArgs e)
        {
            // The action sheet returns the text of the button the user chose. Any answer not
            // listed in the switch, such as Cancel, falls through and sends no command.
            var ans = await DisplayActionSheet("Credit or Cash or Exchange Bill", "Cancel", null, "CASH", "CREDIT", "CASH CREDIT", "EXCHANGE");
            switch (ans)
            {
                case ("CASH"):
                    await SendBillingCommand(DataTypes.CommandTypes.E2MExportCash, null);                    
                    break;
                case ("CREDIT"):
                    await SendBillingCommand(DataTypes.CommandTypes.E2MExportCredit, null);
                    break;
                case ("CASH CREDIT"):
                    await SendBillingCommand(DataTypes.CommandTypes.E2MExportCashCredit, null);
                    break;
                case ("EXCHANGE"):
                    await SendBillingCommand(DataTypes.CommandTypes.E2MExportExchange, null);
                    break;
            }            
        }
        

        private async void swipeUnitRetailCode_SwipedCancelled(object sender, EventArgs e)
        {
            // This swipe event starts the Excel export, and the second handler below starts Excel
            // reports.
            await SendBillingCommand(DataTypes.CommandTypes.ExcelExport, null);            
        }

        private async void swipeUnitRetailCode_SwipedCancelled2(object sender, EventArgs e)
        {
            await SendBillingCommand(DataTypes.CommandTypes.ExcelReports, null);
        }

        private async void OmtsyncBtn_Clicked(object sender, EventArgs e)
        {
            await SendBillingCommand(DataTypes.CommandTypes.OMTSync, null);
        }

        
        private async  void UploadInvBtn_Clicked(object sender, EventArgs e)
        {            
            // The accept button is labelled with the page's Title. The result is true only when
            // that button is pressed, so "Not Sure" sends nothing.
            var ans = await DisplayAlert("Upload Invoices?", "Are you sure you want to upload stored invoices ?", this.Title, "Not Sure");            
            if (ans)
            {
                await SendBillingCommand(DataTypes.CommandTypes.UploadStoredInvoices, null);
            }
        }


        // -------------------
        //   BARCODE READING
        // -------------------

        void ClearBtn_Clicked(System.Object sender, System.EventArgs e)
        {
        }



        bool btnOptionPairALocked = false;
        bool btnOptionPairBLocked = false;




        // --------------------------------------------------
        //  SECONDARY SUPPORT FOR THE ABOVE [HELPER METHODS]
        // --------------------------------------------------

        // Row layout of the customer-wise bill summary list: bill no, invoice date, grand total, balance and due date.
        private DataTemplate LoadDataTemplate()
        {
            // The factory runs once for each cell the list creates, so every row gets its own
            // views, triggers and gesture recognizer.
            return new DataTemplate(CreateBillSummaryItemView);
        }

        private object CreateBillSummaryItemView()
        {
            var swipeView = new SwipeView { BackgroundColor = Color.White };

            // The group is named CommonStates with a Selected state, so a selected row takes the
            // Selected background.
            var commonStates = new VisualStateGroup { Name = "CommonStates" };
            commonStates.States.Add(new VisualState { Name = "Normal" });
            var selectedState = new VisualState { Name = "Selected" };
            var selectedColor = GetResourceValue("Yellow1");
            // If Yellow1 is found in neither resource dictionary, the Selected state has no
            // setters and selection leaves the white background unchanged.
            if (selectedColor != null)
            {
                selectedState.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = selectedColor });
            }
            commonStates.States.Add(selectedState);
            VisualStateManager.GetVisualStateGroups(swipeView).Add(commonStates);

            var grid = new Grid { RowSpacing = 0, ColumnSpacing = 0 };
            // One 30-unit row and five fixed columns totalling 345 units (65+70+65+65+80), one for
            // each bound field placed below.
            grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(30) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(65) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(70) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(65) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(65) });
            grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(80) });

            // Requires two taps, so a single tap leaves TapGestureBillList_Tapped alone and the
            // row only changes selection.
            var doubleTap = new TapGestureRecognizer { NumberOfTapsRequired = 2 };
            doubleTap.Tapped += TapGestureBillList_Tapped;
            grid.GestureRecognizers.Add(doubleTap);

            // Each label binds to the named property of the row item, and the column index matches
            // the definition order above.
            grid.Children.Add(CreateBillSummaryLabel("BillNo", TextAlignment.Start), 0, 0);
            grid.Children.Add(CreateBillSummaryLabel("InvoiceDate", TextAlignment.Start), 1, 0);
            grid.Children.Add(CreateBillSummaryLabel("GrandTotal", TextAlignment.End), 2, 0);
            grid.Children.Add(CreateBillSummaryLabel("Balance", TextAlignment.End), 3, 0);
            grid.Children.Add(CreateBillSummaryLabel("DueDate", TextAlignment.End), 4, 0);

            var stack = new StackLayout { Padding = new Thickness(0) };
            stack.Children.Add(grid);

            swipeView.Content = stack;
            return swipeView;
        }

        // Overdue bills show in red, settled bills (zero balance) in dark green, the rest in midnight blue.
        private Label CreateBillSummaryLabel(string path, TextAlignment alignment)
        {
            var label = new Label
            {
                VerticalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = alignment,
                LineBreakMode = LineBreakMode.NoWrap
            };
            // The OneWay binding reads the property from the row's BindingContext, which is the
            // list item for that cell.
            label.SetBinding(Label.TextProperty, new Binding(path, BindingMode.OneWay));
            label.SetDynamicResource(VisualElement.StyleProperty, "ListItemTextStyle");
            // These values are set locally, so they take precedence over the same properties set
            // by the dynamic ListItemTextStyle.
            label.FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label));
            label.TextColor = Color.MidnightBlue;

            // All three triggers go on every label, so the whole row changes colour together
            // rather than only the Balance column.
            label.Triggers.Add(CreateTextColorTrigger("OverDueFlag", "True", Color.Red));
            label.Triggers.Add(CreateTextColorTrigger("OverDueFlag", "False", Color.MidnightBlue));
            label.Triggers.Add(CreateTextColorTrigger("Balance", "0", Color.DarkGreen));

            return label;
        }

        private static DataTrigger CreateTextColorTrigger(string path, string value, Color color)
        {
            // The trigger applies its setter while the bound value equals Value, and the label
            // goes back to its earlier colour when the match ends.
            var trigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding(path, BindingMode.OneWay),
                Value = value
            };
            trigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = color });
            return trigger;
        }

        private object GetResourceValue(string key)
        {
            object value;
            // Page resources are checked first, so a page-level key overrides an application-level
            // key with the same name. For example, Yellow1 defined only in App resources is found
            // on the second lookup.
            if (Resources != null && Resources.TryGetValue(key, out value))
                return value;
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            // A missing key gives null rather than an exception, and callers must check for it.
            return null;
        }
       
    }
}
