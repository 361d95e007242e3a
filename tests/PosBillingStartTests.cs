/*
 * Each test starts its own harness, so its store and home folder are fresh, and logs in behind the
 * licence before acting. Test data is saved straight through the program's SaveSales call, and the
 * Billing start screen is then driven with text commands. Results are checked in rendered screen
 * text, in the view model of the page on top, read on the UI thread, and in the PDF the head
 * writes. Two tests also run POSBillingStartPageViewModel directly, with no page, to see what it
 * finds or writes.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using CyveZo;
using TorroVan.ViewModels;
using TorroVan.Views;
using Xunit;

namespace VanSales.Tests
{
    /// <summary>
    /// POS billing start: finding the customer, a new customer when none is found, the ledger
    /// statement and the buttons that open the customer's vouchers.
    /// </summary>
    public class PosBillingStartTests
    {
        [Fact]
        public async Task PosFindsCustomersByCardAndByNameAndOpensTheirStatementAndVouchers()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            // The bill goes in through the save call rather than the screen, so the Bills tab has
            // a voucher to list for ledger 25; its line, tax and reference tables are left empty.
            await HorizonMainClass._SaveData.SaveSales(new SaveSales
            {
                Series = "SB", Vno = 1, FinYear = 2026, BillDate = DateTime.Today, LedgerId = 25, SalesmanId = 1, GodownId = 2, PriceListId = 1,
                GrandTotal = 1250, AgnstSeries = "", SaveMode = "SAVE"
            }, new DataTable(), new DataTable(), new DataTable());

            await h.Do("tap Billing");
            await h.Do("type CustomerCodeEntry PC1009");
            // An unknown code is not an error: the page asks to create the customer, and answering
            // no keeps the search entry open for the next code.
            Assert.Contains("Customer Not Found , Create new ?", await h.Do("tap Search"));
            await h.Do("answer no");
            await h.Do("type CustomerCodeEntry PC1002");
            string Found = await h.Do("tap Search");
            Assert.Contains("GREEN VALLEY MART\nBalance :\n10000\n", Found);
            Assert.Contains("Privilege Points :\n80\n", Found);
            // The row is the bill saved above, numbered from its series and Vno and dated today in
            // the dd/MM/yyyy form the list renders.
            Assert.Contains("1. SB-1 | " + DateTime.Today.ToString("dd/MM/yyyy") + " | 1250 | 1250", await h.Do("tap Bills"));
            await h.Do("tap Customer");
            foreach (var (Button, Page) in new[] { ("New Bill", "BillItemSearchPage"), ("New Order", "OrderItemSearchPage"), ("New Receipt", "CollectionEntryPage") })
            {
                await h.Do("tap " + Button);
                // Each button must open its own page with its view model's CustomerId set to 25,
                // the ledger that code PC1002 found.
                Assert.Equal((Page, 25), Opened(h));
                if (Button == "New Bill")
                    Assert.Equal("", h.OpenedCustomerEmail());      // the outlet has no e-mail
                await h.Do("back");
            }

            // Toggling to name search lists every customer, three rows here, before the search bar
            // narrows it.
            Assert.Contains("list #CustomerListView: 3 rows", await h.Do("toggle Name"));
            await h.Do("type searchBar SREE");
            Assert.Contains("SREE KRISHNA STORES\nBalance :\n16700\nPending Bills :\n2\n", await h.Do("select CustomerListView 1"));
            await h.Do("tap Ledger Statement");
            await h.Do("type LedgerStatementFromDatePicker 2026-04-01");
            await h.Do("tap Print Statement");
            // Pdf uses Single, so the statement must be the only PDF written so far in this run.
            string Statement = Pdf(h);
            Assert.Contains("Customer: SREE KRISHNA STORES", Statement);
            Assert.Contains("Opening Balance", Statement);
            Assert.Contains("Closing balance: 16700.00", Statement);

            string Counter = await h.Do("tap Counter Sale");
            // Counter Sale opens the bill page for ledger 24, not for the customer selected above,
            // and switches the view model into CounterMode.
            Assert.Equal(("BillItemSearchPage", 24), Opened(h));
            Assert.Contains("(BillItemSearchPage)\nCOUNTER SALE\n", Counter);
            Assert.Contains("RUSK 200G | MQty : | 0 | Stock : | 50 | MRP : | 40 | Price : | 34 |", Counter);   // walk-in price list
            Assert.True(h.OnUi(() => ((BillItemSearchViewModel)h.Screen.CurrentPage.BindingContext).CounterMode));
        }

        [Fact]
        public async Task CustomerNotFoundIsCreatedUnderItsCodeAndFoundByItAfterwards()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.Do("tap Billing");
            await h.Do("type CustomerCodeEntry 9847099999");
            await h.Do("tap Search");
            // Answering yes opens the new-customer form with the searched number already in the
            // mobile entry.
            Assert.Contains("#NewCustomerMobileEntry: \"9847099999\"", await h.Do("answer yes"));
            await h.Do("type NewCustomerNameEntry RAVI TEA STALL");
            // The saved ledger name has the mobile number appended after a hyphen.
            Assert.Contains("RAVI TEA STALL-9847099999\nBalance :", await h.Do("tap Save Customer"));

            // A fresh view model with no page behind it must find the new ledger by the same code,
            // which shows the code was stored with the ledger and not only kept on screen.
            var Pos = new POSBillingStartPageViewModel { CustomerPrivilageCardCode = "9847099999" };
            Assert.True(await Pos.SearchPrivilageCusatomer());
            Assert.Equal((28, "RAVI TEA STALL-9847099999"), (Pos.CustomerId, Pos.CustomerData.LedgerName));
            // The new customer also appears in route 1's customer list on the server, under ledger
            // id 28.
            var Route = await (await HorizonMainClass.GetData.MobOnlineGetRouteCustomerList<MobOnlineGetRouteCustomerListType>(1)).ToListAsync();
            Assert.Contains(Route, c => c.Id == 28);
        }

        /// <summary>No ledger statement is kept when the server writes none for the ledger.</summary>
        [Fact]
        public async Task NoLedgerStatementIsKeptForAnUnknownLedger()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            var Pos = new POSBillingStartPageViewModel { CustomerId = 999, LedgerStatementFromDate = new DateTime(2026, 4, 1) };

            await Pos.PrintLedgerStatement();
            // The harness creates only the data folder, so an absent pdf folder shows that nothing
            // was written at all.
            Assert.False(Directory.Exists(Path.Combine(h.Home, "pdf")));
        }

        /// <summary>The page on top and the customer its view model was opened for.</summary>
        private static (string, int) Opened(AppHarness h) => h.OnUi(() =>
        {
            var Page = h.Screen.CurrentPage;
            return (Page.GetType().Name, (int)Page.BindingContext.GetType().GetProperty("CustomerId").GetValue(Page.BindingContext));
        });

        /// <summary>The text of the one PDF the head has kept.</summary>
        private static string Pdf(AppHarness h) => Encoding.Latin1.GetString(File.ReadAllBytes(Directory.GetFiles(Path.Combine(h.Home, "pdf")).Single()));
    }
}
