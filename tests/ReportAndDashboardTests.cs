/*
 * Saves bills, orders and receipts through the program's own voucher classes, then checks the
 * report and dashboard screens built on them. Each test logs in, writes its data with the
 * SaveBill, SaveOrder and Receipt helpers, opens a report, and compares the rendered rows and the
 * view model's ReportTotal. Filters are driven through the popup: ticking a route or category
 * narrows the list at once, while Ok with nothing ticked turns the filter off. Customers on route
 * 3 belong to another salesman and must never appear in this salesman's reports.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CyveZo;
using TelmeVel.DataModels;
using TorroVan.ViewModels;
using Xunit;

namespace VanSales.Tests
{
    /// <summary>
    /// The collection, order, outstanding, sales and stock reports; the non-billed counters and the
    /// overdue bills. Their data is saved first through the program's voucher models.
    /// </summary>
    public class ReportAndDashboardTests
    {
        [Fact]
        public async Task CollectionReportListsTheSalesmansReceiptsOfThePickedDatesAndRoutes()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            // Three receipts are saved: today's for customer 21, one five days old for 25, and one
            // today for 26 on another salesman's route.
            await Receipt(21, 500, DateTime.Now);
            await Receipt(25, 300, DateTime.Now.AddDays(-5));
            await Receipt(26, 700, DateTime.Now);   // route 3: salesman 2's customer

            string Screen = await h.Do("tap Collection Report");
            // By default only today's receipts on the salesman's routes show, so only the 500 is
            // listed.
            Assert.Contains("list #ReportListView: 1 rows", Screen);
            Assert.Contains("SREE KRISHNA STORES | 500.00", Screen);
            Assert.Contains("MARKET ROAD", Screen);   // the route chips

            await h.Do("tap Filter");
            await h.Do("type DatePicker " + DateTime.Today.AddDays(-10).ToString("yyyy-MM-dd"));
            Screen = await h.Do("tap Ok");   // no route ticked: the filter goes off
            // Moving the start date ten days back brings in the five-day-old receipt, while the
            // route 3 receipt stays out.
            Assert.Contains("list #ReportListView: 2 rows", Screen);
            Assert.Contains("GREEN VALLEY MART | 300.00", Screen);
            Assert.DoesNotContain("COIMBATORE", Screen);
            // 500 plus 300 gives the 800 total.
            Assert.Equal(800, h.OnUi(() => ((RptCollectionViewModel)h.Screen.CurrentPage.BindingContext).ReportTotal));

            await h.Do("tap Filter");
            Screen = await h.Do("toggle FilterListView[2].CheckBox");   // MARKET ROAD only, at once
            Assert.Contains("list #ReportListView: 1 rows", Screen);
            Assert.Contains("GREEN VALLEY MART", Screen);
            // With one route kept, the total falls to that route's 300 receipt.
            Assert.Equal(300, h.OnUi(() => ((RptCollectionViewModel)h.Screen.CurrentPage.BindingContext).ReportTotal));
        }

        [Fact]
        public async Task OrderReportListsTheSalesmansOrdersAndARouteChipTapDropsItsFilter()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            // SaveOrder returns each order's grand total, so the expected report total is computed
            // rather than fixed.
            double First = await SaveOrder(21, (1, 12), (3, 6));
            double Second = await SaveOrder(23, (2, 10));

            string Screen = await h.Do("tap Order Report");
            Assert.Contains("list #ReportListView: 2 rows", Screen);
            Assert.Contains("MARIA SUPERMARKET", Screen);
            // Rounding the sum to two places lets it equal the view model's total exactly despite
            // double arithmetic.
            Assert.Equal(Math.Round(First + Second, 2), h.OnUi(() => ((RptOrdersViewModel)h.Screen.CurrentPage.BindingContext).ReportTotal));

            await h.Do("tap Filter");
            Screen = await h.Do("toggle FilterListView[1].CheckBox");   // TOWN CENTRE only
            Assert.Contains("list #ReportListView: 1 rows", Screen);
            Assert.Contains("SREE KRISHNA STORES", Screen);

            Screen = await h.Do("tap TOWN CENTRE");   // the chip: its route leaves the filter, the last one turns it off
            Assert.Contains("list #ReportListView: 2 rows", Screen);
            // Removing the only ticked route by its chip leaves no route, which turns the filter
            // off and brings back both orders.
            Assert.False(h.OnUi(() => ((RptOrdersViewModel)h.Screen.CurrentPage.BindingContext).EnableCategoryFilter));
        }

        [Fact]
        public async Task OutstandingReportShowsBalancesLessReceiptsByRoute()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            // A receipt of 1000 on account for customer 22.
            await Receipt(22, 1000, DateTime.Now);

            string Screen = await h.Do("tap Outstanding Report");
            // The last column is the balance after receipts, so customer 22 shows 2000 after the
            // 1000 above.
            Assert.Contains("NEW INDIA BAKERY | 20000 | 2000", Screen);
            Assert.Contains("SREE KRISHNA STORES | 50000 | 16700", Screen);
            Assert.DoesNotContain("COIMBATORE", Screen);
            // The total adds the last column of the three listed customers: 2000 + 16700 + 8750 =
            // 27450.
            Assert.Equal(27450, h.OnUi(() => ((RptOutstandingViewModel)h.Screen.CurrentPage.BindingContext).ReportTotal));

            await h.Do("tap Filter");
            Screen = await h.Do("toggle FilterListView[2].CheckBox");   // MARKET ROAD only
            Assert.Contains("list #ReportListView: 1 rows", Screen);
            Assert.Contains("GREEN VALLEY MART | 30000 | 8750", Screen);
        }

        [Fact]
        public async Task SalesReportListsTheSalesmansBillsByRoute()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            double First = await SaveBill(21, (1, 12));
            double Second = await SaveBill(25, (5, 6), (7, 2));
            await SaveBill(27, (4, 1));   // route 3: salesman 2's customer

            // Culture is held per thread, so it is read and changed on the UI thread where the
            // page runs.
            var Culture = h.OnUi(() => CultureInfo.CurrentCulture);
            h.OnUi(() => CultureInfo.CurrentCulture = new CultureInfo("th-TH"));   // a device on the Buddhist calendar
            string Screen;
            // The report must still list the bills when the current culture uses a non-Gregorian
            // calendar.
            try { Screen = await h.Do("tap Sales Report"); }
            finally { h.OnUi(() => CultureInfo.CurrentCulture = Culture); }   // the UI thread outlives this test
            Assert.Contains("list #ReportListView: 2 rows", Screen);
            Assert.Contains("GREEN VALLEY MART", Screen);
            Assert.DoesNotContain("ALUVA FANCY", Screen);
            // The total covers only the two bills on the salesman's routes.
            Assert.Equal(Math.Round(First + Second, 2), h.OnUi(() => ((RptSalesViewModel)h.Screen.CurrentPage.BindingContext).ReportTotal));

            await h.Do("tap Filter");
            Screen = await h.Do("toggle FilterListView[1].CheckBox");   // TOWN CENTRE only
            Assert.Contains("list #ReportListView: 1 rows", Screen);
            Assert.Contains("SREE KRISHNA STORES", Screen);
        }

        [Fact]
        public async Task StockReportShowsStockAndOrdersTheItemsLedgerAndPrints()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await SaveBill(21, (1, 12));
            await SaveOrder(23, (2, 200));   // more than the van holds

            string Screen = await h.Do("tap Stock Report");
            // Item 1 opens at 240; the bill for 12 leaves 228, and no order is pending for it.
            Assert.Contains("1. GLUCO BISCUIT 100G | 10 | 228.0 | 0", Screen);
            Assert.Contains("2. CREAM BISCUIT 75G | 20 | 144 | 200.0", Screen);
            // StkFlg marks the second row, whose ordered 200 exceeds its stock of 144.
            Assert.True(h.OnUi(() => ((RptStockPageViewModel)h.Screen.CurrentPage.BindingContext).ReportData[1].StkFlg));

            // Selecting a row opens that item's ledger with a running balance: 240 opening less 12
            // sold is 228.
            Screen = await h.Do("select ReportListView 1");
            Assert.Contains("Opening Stock | 240.00 | 0.00 | 240.00", Screen);
            Assert.Contains("Sales | 0.00 | 12.00 | 228.00", Screen);
            await h.Do("tap Print");
            // Single picks the one PDF whose name contains StockReport and fails if there is none
            // or more than one.
            string Pdf = Directory.GetFiles(Path.Combine(h.Home, "pdf")).Single(f => f.Contains("StockReport"));
            Assert.StartsWith("%PDF", File.ReadAllText(Pdf));
            // Ok closes the item ledger and returns to the stock list.
            Assert.DoesNotContain("Opening Stock", await h.Do("tap Ok"));
        }

        [Fact]
        public async Task StockReportHidesItemsWithoutStockUnlessAskedAndFiltersByCategory()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            // Selling 40 leaves item 8 with no stock.
            await SaveBill(21, (8, 40));   // the van's whole milk

            string Screen = await h.Do("tap Stock Report");
            // Zero-stock items are hidden by default, so the list has seven rows without the milk.
            Assert.Contains("list #ReportListView: 7 rows", Screen);
            Assert.DoesNotContain("FRESH MILK", Screen);

            await h.Do("tap Filter");
            await h.Do("toggle HideZeroStockSwitch");
            Screen = await h.Do("tap Ok");   // no category ticked: the filter goes off
            // With the switch toggled, the sold-out item appears with 0 in its stock column.
            Assert.Contains("FRESH MILK 500ML | 28 | 0", Screen);

            await h.Do("tap Filter");
            Screen = await h.Do("toggle FilterListView[2].CheckBox");   // BEVERAGES only
            // Ticking one category shows only its three items, the zero-stock one included, since
            // the switch stays toggled.
            Assert.Contains("list #ReportListView: 3 rows", Screen);
            Assert.Contains("FRESH MILK 500ML", Screen);
        }

        [Fact]
        public async Task NonBilledCountersDropAnOutletBilledToday()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            string Screen = await h.Do("tap Non Billed Counters");
            // Before any bill today, five outlets on the salesman's routes are listed and none
            // from route 3.
            Assert.Contains("list #NonBilledCountersListView: 5 rows", Screen);
            Assert.Contains("SREE KRISHNA STORES (9847000021) | TOWN CENTRE", Screen);
            Assert.DoesNotContain("ALUVA", Screen);

            await SaveBill(21, (1, 12));
            // The list is loaded when the page opens, so it is reopened from Home to pick up the
            // new bill.
            await h.Do("tap Home");
            Screen = await h.Do("tap Non Billed Counters");
            Assert.Contains("list #NonBilledCountersListView: 4 rows", Screen);
            Assert.DoesNotContain("SREE KRISHNA", Screen);
            // ReportCount follows the listed rows.
            Assert.Equal(4, h.OnUi(() => ((DBNonBilledCountersViewModel)h.Screen.CurrentPage.BindingContext).ReportCount));
        }

        [Fact]
        public async Task OverdueBillsListBalancesPastCreditDaysLessReceipts()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.Do("tap Non Billed Counters");   // on Home, "Overdue Bills" is also a summary row's label
            string Screen = await h.Do("tap Overdue Bills");
            Assert.Contains("SREE KRISHNA STORES | TOWN CENTRE", Screen);
            // The days column counts the days since the bill date less the customer's credit days,
            // so the expected text is computed from today.
            string NewIndia = "NEW INDIA BAKERY | TOWN CENTRE | " + ((DateTime.Today - new DateTime(2026, 10, 5)).Days - 15);   // 15 credit days
            Assert.Contains(NewIndia + " | 3000", Screen);
            Assert.DoesNotContain("COIMBATORE", Screen);
            // The total is kept so the receipt's effect can be checked as a difference.
            double Before = h.OnUi(() => ((DBOverdueBillsViewModel)h.Screen.CurrentPage.BindingContext).ReportTotal);

            // A receipt of 1000 allocated to bill 3 of customer 22.
            await Receipt(22, 1000, DateTime.Now, BillId: 3);
            // Going through Non Billed Counters again reloads the overdue list with the receipt
            // applied.
            await h.Do("tap Non Billed Counters");
            Screen = await h.Do("tap Overdue Bills");
            Assert.Contains(NewIndia + " | 2000", Screen);
            // The row's amount and the total both fall by exactly the 1000 received.
            Assert.Equal(Before - 1000, h.OnUi(() => ((DBOverdueBillsViewModel)h.Screen.CurrentPage.BindingContext).ReportTotal));
        }

        // ---------- data, saved as the bill, order and receipt pages save it ----------

        private static async Task<double> SaveBill(int Ledger, params (int Item, double Qty)[] Lines)
        {
            var Voucher = new Bill(Ledger);
            // New-bill defaults are loaded before any line is added, as the bill page does.
            await Voucher.LoadNewBillDefaults();
            foreach (var (Item, Qty) in Lines) await Voucher.Add(Item, Qty);
            // Save must report success, so a failed write stops the test at the point where the
            // data is saved.
            Assert.True(await Voucher.Save());
            // GrandTotal feeds the tests' expected report totals.
            return Voucher.GrandTotal;
        }

        private static async Task<double> SaveOrder(int Ledger, params (int Item, double Qty)[] Lines)
        {
            var Voucher = new Order(Ledger);
            await Voucher.LoadNewOrderDefaults();
            foreach (var (Item, Qty) in Lines) await Voucher.Add(Item, Qty);
            Assert.True(await Voucher.Save());
            return Voucher.GrandTotal;
        }

        /// <summary>On account, or against one opening bill of 2026 (Trn 0) when BillId is given.</summary>
        private static async Task Receipt(int Ledger, double Amount, DateTime Date, int BillId = 0)
        {
            // The voucher gets only the ledger id; LoadNewReceiptDefaults fills in the rest before
            // the date and amount are set.
            var Voucher = new ReceiptVoucher(new LedgerInfoSalesVoucher { LedgerId = Ledger }, HorizonMainClass.DeviceAppDefaults);
            await Voucher.LoadNewReceiptDefaults();
            Voucher.RecptDate = Date;
            Voucher.RecAmt = Amount;
            // With no BillId the receipt is on account and carries no allocation.
            Voucher.IsOnAcc = BillId == 0;
            if (BillId != 0)
            {
                // Single fails unless the ledger has exactly one open bill with that reference id.
                var Bill = (await (await HorizonMainClass.GetData.GetCustomerBillWiseRef<GetCustomerBillWiseRefType>(Ledger)).ToListAsync()).Single(b => b.ReferenceId == BillId);
                // The allocation copies the bill's identifying fields, and its decimal balance is
                // converted to double for the allocation model.
                var Ref = new VchRefAllocationViewModel { Series = Bill.Series, Vno = Bill.Vno, Finyear = Bill.Finyear, Trn = Bill.Trn, ReferenceId = BillId, BillDate = Bill.BillDate, balance = Convert.ToDouble(Bill.balance) };
                // The whole amount is set against this one bill.
                Ref.AdjAmt = Amount;
                Voucher.RefVoucherList.Add(Ref);
            }
            Assert.True(await Voucher.Save());
        }

        /// <summary>The bill and order models with their item-line loader, which the item pages reach through their own view models.</summary>
        private sealed class Bill : SalesMaster
        {
            public Bill(int Ledger) : base(new LedgerInfoSalesVoucher { LedgerId = Ledger }, HorizonMainClass.DeviceAppDefaults) { }
            /// <summary>
            /// Add loads the item's line, sets its quantity and passes it to AddItem, adding it to
            /// the voucher whose GrandTotal SaveBill returns.
            /// </summary>
            public async Task Add(int Item, double Qty) { var Line = await LoadItemLine(Item); Line.Qty = Qty; AddItem(Line); }
        }

        private sealed class Order : SalesOrderMaster
        {
            public Order(int Ledger) : base(new LedgerInfoSalesVoucher { LedgerId = Ledger }, HorizonMainClass.DeviceAppDefaults, 0) { }
            /// <summary>
            /// The same line loading as Bill.Add, applied to the order voucher.
            /// </summary>
            public async Task Add(int Item, double Qty) { var Line = await LoadItemLine(Item); Line.Qty = Qty; AddItem(Line); }
        }
    }
}
