/*
 * Tests seed bills, sales orders and receipts directly through the program's save calls, using the
 * Bill, SalesOrder and Receipt helpers below. They then walk the Route List screens and their
 * outlets with text commands. Outcomes are read three ways: in screen text, through reflection on
 * the page or view model on top, and by fetching what the server now holds. Bill and SalesOrder
 * share Lines, so every seeded voucher holds one line of item 1 whose value equals its total. Some
 * tests call view models such as LedgersViewModel or CustomerTransactionViewModel directly to
 * check a single rule without the screen.
 */
using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using CyveZo;
using TelmeVel.DataModels;
using TorroVan.ViewModels;
using Xunit;

namespace VanSales.Tests
{
    /// <summary>
    /// Routes and their outlets, a new outlet, an outlet's transactions, outlet information and
    /// pending orders.
    /// </summary>
    public class RoutesAndOutletsTests
    {
        /// <summary>
        /// Every seeded voucher is dated DateTime.Today, and list rows are matched against that
        /// date in this format.
        /// </summary>
        private static readonly string Today = DateTime.Today.ToString("dd/MM/yyyy");

        [Fact]
        public async Task RoutesListTheirOutletsWithBalancesFromStoredVouchersAndOpenAnOutlet()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            // A receipt on account for ledger 25 gives the outlet a Last Rcpt date of today.
            await Receipt(25, 750);

            Assert.Contains("ALUVA HIGHWAY", await h.Do("tap Route List"));
            // A search that matches no route leaves the list empty, and Do does not treat that as
            // an error.
            Assert.Contains("list #RouteListView: 0 rows", await h.Do("type searchBar NORTH POLE"));
            Assert.Contains("1. MARKET ROAD", await h.Do("type searchBar MARKET"));
            string Outlets = await h.Do("select RouteListView 1");
            Assert.Contains("MARIA SUPERMARKET | OutStanding : | 0 |", Outlets);
            // The Last Bill date comes from the store's starting data, since this test saves no
            // bill.
            Assert.Contains("GREEN VALLEY MART | OutStanding : | 8000 | Last Bill : | 30/11/2026 | Last Rcpt : | " + Today, Outlets);

            Assert.Contains("list #CustomerListView: 1 rows", await h.Do("type searchBar GREEN"));
            await h.Do("select CustomerListView 1");
            Assert.Equal(25, h.OnUi(() => ((CustomerTransactionViewModel)h.Screen.CurrentPage.BindingContext).CustomerId));
        }

        [Fact]
        public async Task NewOutletIsFilledFromItsGstinAndPinSavedAndListedInItsRoute()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.Do("tap Route List");
            await h.Do("select RouteListView 2");
            // The new-customer form lists the areas to choose from, numbered.
            Assert.Contains("1)ERNAKULAM NORTH 2)ERNAKULAM SOUTH 3)ALUVA", await h.Do("tap New Customer"));

            await h.Do("type NewCustomerGSTINEntry 32ABCDE1234F1Z");
            // A 14-character GSTIN is refused before any look-up, and the alert must be dismissed
            // with ok.
            Assert.Contains("Incorrect GST Number", await h.Do("tap Verify GSTIN"));
            await h.Do("answer ok");
            await h.Do("type NewCustomerGSTINEntry 32ABCDE1234F1Z5");
            string Filled = await h.Do("tap Verify GSTIN");
            Assert.Contains("#NewCustomerNameEntry: \"KAIRALI PROVISIONS\"", Filled);
            Assert.Contains("#NewCustomerStatePicker: \"KERALA\"", Filled);
            await h.Do("type NewCustomerPinCodeEntry 682016");
            await h.Do("tap Verify PIN");
            // The PIN look-up fills the second address line, which is read from the view model
            // because the screen text isn't matched for it.
            Assert.Equal("Ernakulam Head Post Office", h.OnUi(() => ((RouteCustomerListViewModel)h.Screen.CurrentPage.BindingContext).NewCustomer.Add2));
            await h.Do("pick NewCustomerAreaPicker ALUVA");
            // A successful save closes the form, so the name entry no longer renders.
            Assert.DoesNotContain("#NewCustomerNameEntry", await h.Do("tap Save Customer"));

            await h.Do("back");
            Assert.Contains("3. KAIRALI PROVISIONS", await h.Do("select RouteListView 2"));
            // The new ledger gets id 28, and its Add1 was never typed in this test, so it came
            // from the look-ups above.
            var Saved = await (await HorizonMainClass.GetData.GetLedgerIdInfoForSales<GetLedgerIdInfoForSalesType>(28)).SingleAsync();
            Assert.Equal(("KAIRALI PROVISIONS", "Door 7/21", "32ABCDE1234F1Z5"), (Saved.LedgerName, Saved.Add1, Saved.TinNo));
        }

        /// <summary>A ledger is posted only with a right that allows adding, and stored only with a name.</summary>
        [Theory]
        [InlineData("ADMIN", "admin", "ANIL STORES", true)]
        [InlineData("RAVI", "ravi123", "ANIL STORES", true)]
        [InlineData("VIEWER", "viewer", "ANIL STORES", false)]
        [InlineData("ADMIN", "admin", "", false)]
        public async Task NewOutletIsSavedOnlyWithAnAddingRightAndAName(string User, string Password, string Name, bool Saved)
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence(User, Password);
            // The view model is built with no page behind it, for route 3, with the name left
            // blank in the last case.
            var Outlet = new LedgersViewModel("frmCustomer") { LedgerName = Name, RouteID = 3 };

            Assert.Equal(Saved, await Outlet.Save());
            var Route = await (await HorizonMainClass.GetData.MobOnlineGetRouteCustomerList<MobOnlineGetRouteCustomerListType>(3)).ToListAsync();
            // Route 3 starts with two outlets, so a saved outlet makes three and a refused one
            // leaves two, which proves nothing was posted.
            Assert.Equal(Saved ? 3 : 2, Route.Count);
        }

        /// <summary>A GSTIN is looked up only in its pattern, and fills the outlet only when the look-up knows it.</summary>
        [Theory]
        [InlineData("33AAACT9876Q1Z1", true, "TIRUPUR WHOLESALE", 24)]
        [InlineData("32ZZZZZ9999Z1Z9", false, "", 23)]
        [InlineData("3ZAAACT9876Q1Z1", false, "", 23)]
        public async Task GstinFillsTheOutletOnlyWhenFound(string Gstin, bool Found, string Name, int StateId)
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            var Outlets = new RouteCustomerListViewModel();
            Outlets.NewCustomer.GSTIN = Gstin;

            Assert.Equal(Found, await Outlets.ValidateGSTIN());
            // When the look-up fails or is never made, the name stays empty and StateId keeps 23,
            // the value it also has before any look-up.
            Assert.Equal((Name, StateId), (Outlets.NewCustomer.LedgerName, Outlets.NewCustomer.StateId));
        }

        [Fact]
        public async Task OutletTransactionsShowItsBillsOrdersAndReceiptsAndOpenTheVoucherPages()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            // FirstBill keeps the id SaveSales returns, so the receipt below can be allocated to
            // that bill by id.
            int FirstBill = await Bill(21, 1200, 1);
            await Bill(21, 800, 2);
            int Order = await SalesOrder(21, 450, 1);
            await Receipt(21, 500, FirstBill);

            await h.Do("tap Route List");
            await h.Do("select RouteListView 1");
            string Bills = await h.Do("select CustomerListView 1");
            Assert.Contains("list #SalesReportListView: 2 rows", Bills);
            // The first bill's row shows its total and what remains due: 1200 less the 500 receipt
            // allocated to it leaves 700.
            Assert.Contains("SB-1 | " + Today + " | 1200 | 700", Bills);
            Assert.Contains("SO-1 | " + Today + " | 450 |", await h.Do("tap Order Summary"));
            Assert.Contains("RC-1 | " + Today + " | 500 |", await h.Do("tap Receipts"));

            await h.Do("tap New Receipt");
            Assert.Equal(("CollectionEntryPage", 21), Opened(h));
            await h.Do("back");
            await h.Do("tap Order Summary");
            await h.Do("select OrderReportListView 1");
            // OpenedVoucher reads the page's own SalesOrderId field, which must equal the id
            // SaveSalesOrder returned.
            Assert.Equal(Order, OpenedVoucher(h, "SalesOrderId"));
            await h.Do("back");
            await h.Do("tap Bill Summary");
            await h.Do("tap New Bill");
            Assert.Equal(("BillItemSearchPage", 21), Opened(h));
            // The e-mail comes from the ledger details the bill page loaded for ledger 21.
            Assert.Equal("sreekrishna@example.in", h.OpenedCustomerEmail());
            Assert.Contains("SREE KRISHNA STORES", h.Screen.Render());
        }

        /// <summary>Auto-generate fills the outlet's cart from its latest voucher, and reports false for an outlet with none.</summary>
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public async Task AutoGenerateFillsTheCartsFromTheLatestVoucher(bool HasBill)
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            if (HasBill) await Bill(22, 600, 1);
            // The view model is built directly for ledger 22 with no page behind it.
            var Outlet = new CustomerTransactionViewModel { CustomerId = 22 };

            Assert.Equal(HasBill, await Outlet.LoadBillCartAutoGenerate());
            Assert.Equal(HasBill, await Outlet.LoadOrderCartAutoGenerate());
            // The cart is fetched from the server, so it shows what auto-generate stored there,
            // not only what the view model holds.
            var Cart = await (await HorizonMainClass.GetData.GetSalableItemDETBillCart<GetSalableItemDETBillCartType>(1, 22, 2)).ToListAsync();
            // With a bill, the cart holds item 1, the single line from Lines; without one, the
            // cart is empty.
            Assert.Equal(HasBill ? new[] { 1 } : new int[0], Cart.Select(x => x.ItemId));
        }

        [Fact]
        public async Task CustomerInformationShowsTheOutletItsStatementAndOnlyItsUnbilledOrders()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await SalesOrder(21, 450, 1);
            int Pending = await SalesOrder(21, 300, 2);
            // AgainstOrder 1 saves the bill against SO-1, so only SO-2 stays pending.
            await Bill(21, 450, 1, AgainstOrder: 1);

            await h.Do("tap Route List");
            await h.Do("select RouteListView 1");
            await h.Do("select CustomerListView 1");
            string Info = await h.Do("tap Customer Information");
            Assert.Contains("SREE KRISHNA STORES", Info);
            Assert.Contains("list #TransactionHistoryListView: 3 rows", Info);
            Assert.Contains(Today + " | Sales | 450 | 0 | 17150", Info);
            var Recent = h.OnUi(() => (CustomerInformationViewModel)h.Screen.CurrentPage.BindingContext);
            await Recent.LoadTransactionHistoryofCustomer();
            // Both lists are expected newest first, so SO-2 comes before SO-1.
            Assert.Equal(new[] { "SB-1" }, Recent.CustomerRecentBillingHistory.Select(b => b.BillNo));
            Assert.Equal(new[] { "SO-2", "SO-1" }, Recent.CustomerRecentOrderHistory.Select(o => o.VchNo));
            Assert.Empty(Recent.CustomerRecentCollectionHistory);
            foreach (var (Button, Page) in new[] { ("New Order", "OrderItemSearchPage"), ("Receipt", "CollectionEntryPage") })
            {
                await h.Do("tap " + Button);
                Assert.Equal((Page, 21), Opened(h));
                if (Button == "New Order")
                    Assert.Equal("sreekrishna@example.in", h.OpenedCustomerEmail());
                await h.Do("back");
            }

            string Orders = await h.Do("tap Pending Orders");
            Assert.Contains("list #OrderHistoryListView: 1 rows", Orders);
            Assert.Contains("SO-2 | " + Today + " | 300", Orders);
            await h.Do("select OrderHistoryListView 1");
            // Selecting the only pending order must open SO-2, the id SalesOrder returned for it.
            Assert.Equal(Pending, OpenedVoucher(h, "SalesOrderId"));
        }

        /// <summary>The page on top and the customer its view model was opened for.</summary>
        private static (string, int) Opened(AppHarness h) => h.OnUi(() =>
        {
            var Page = h.Screen.CurrentPage;
            return (Page.GetType().Name, (int)Page.BindingContext.GetType().GetProperty("CustomerId").GetValue(Page.BindingContext));
        });

        /// <summary>The voucher id the page on top was opened with.</summary>
        private static int OpenedVoucher(AppHarness h, string Field) => h.OnUi(() =>
        {
            var Page = h.Screen.CurrentPage;
            // The field is read from the page itself, not its binding context, public or not; the
            // cast fails if it isn't an int.
            return (int)Page.GetType().GetField(Field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(Page);
        });

        /// <summary>
        /// One row of item 1 at quantity 1 with a rate equal to the total, so the line's value
        /// matches GrandTotal.
        /// </summary>
        private static DataTable Lines(double Total)
        {
            var Items = new DataTable();
            Items.Columns.Add("ItemId", typeof(int));
            Items.Columns.Add("Qty", typeof(double));
            Items.Columns.Add("InputRate", typeof(double));
            Items.Rows.Add(1, 1, Total);
            return Items;
        }

        /// <summary>
        /// With AgainstOrder 0 the bill has no series to refer to; otherwise it refers to that SO
        /// voucher number in year 2026.
        /// </summary>
        private static Task<int> Bill(int LedgerId, double Total, int Vno, int AgainstOrder = 0) =>
            HorizonMainClass._SaveData.SaveSales(new SaveSales
            {
                Series = "SB", Vno = Vno, FinYear = 2026, BillDate = DateTime.Today, LedgerId = LedgerId, SalesmanId = 1, GodownId = 2, PriceListId = 1,
                GrandTotal = Total, AgnstSeries = AgainstOrder == 0 ? "" : "SO", AgnstVno = AgainstOrder, AgnstFinYear = 2026, SaveMode = "SAVE"
            }, Lines(Total), new DataTable(), new DataTable());

        private static Task<int> SalesOrder(int LedgerId, double Total, int Vno) =>
            HorizonMainClass._SaveData.SaveSalesOrder(new SaveSalesOrder
            {
                Series = "SO", Vno = Vno, FinYear = 2026, BillDate = DateTime.Today, LedgerId = LedgerId, SalesmanId = 1, GodownId = 2, PriceListId = 1,
                GrandTotal = Total, AgnstSeries = "", SaveMode = "SAVE"
            }, Lines(Total), new DataTable(), new DataTable());

        /// <summary>A cash receipt, allocated to a bill when one is named, else on account.</summary>
        private static Task<int> Receipt(int LedgerId, double Amount, int SalesId = 0)
        {
            // Each reference row allocates AdjAmt of the receipt to the voucher whose id is in
            // ReferenceId.
            var Refs = new DataTable();
            Refs.Columns.Add("ReferenceId", typeof(int));
            Refs.Columns.Add("AdjAmt", typeof(double));
            if (SalesId != 0) Refs.Rows.Add(SalesId, Amount);
            // Every receipt made here is RC-1, and with no reference row it is marked on account.
            return HorizonMainClass._SaveData.SaveReciept(new SaveReciept
            {
                Series = "RC", Vno = 1, FinYear = 2026, RecptDate = DateTime.Today, LedgerId = LedgerId, RecAmt = Amount, IsCash = true,
                IsOnAcc = SalesId == 0, Narration = "", ChqNo = "", SaveMode = "SAVE"
            }, Refs);
        }
    }
}
