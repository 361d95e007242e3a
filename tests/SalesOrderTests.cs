/*
 * Drives the app through AppHarness the way a user would, with text commands such as tap, step,
 * type, select and answer, and checks three things: the reply text of each screen, the order view
 * model, and what the server's queries return afterwards. Every test starts its own harness and
 * logs in behind the licence before opening customer PC1001, and await using disposes the harness
 * when the test ends. SaveOrder and OpenStoredOrder chain those steps, so a test can first store
 * an order and then work on the saved voucher rather than on a new one.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using CyveZo;
using TelmeVel.DatabaseClasses;
using TorroVan.ViewModels;
using TorroVan.Views;
using Xunit;

namespace VanSales.Tests
{
    /// <summary>
    /// Sales order, and order to bill: OrderItemSearchPage from the Billing start page, against the
    /// server stand-in. Customer PC1001 NEW INDIA BAKERY (22).
    /// </summary>
    public class SalesOrderTests
    {
        [Fact]
        public async Task OrderIsTakenAndStoredPendingForTheCustomer()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.OpenCustomer("PC1001");
            // A new order takes the next order number, SO-1 on a fresh start, and saving it with
            // no lines is refused; the alert must be answered before the next command reaches the
            // page.
            Assert.Contains("SO-1", await h.Do("tap New Order"));
            Assert.Contains("No Items to save", await h.Do("tap Save"));
            await h.Do("answer ok");

            // Stepping a row to a quantity both adds the order line and writes it to the cart that
            // Fetch reads back with the arguments (1, 22, 2), so the cart can be checked without
            // the page.
            await h.Do("step ItemListView 2 1");
            await h.Do("step ItemListView 2 0");                  // back to 0: line removed, cart line deleted
            Assert.Empty(await AppHarness.Fetch(g => g.GetSalableItemDETOrderCart<GetSalableItemDETOrderCartType>(1, 22, 2)));
            await h.Do("step ItemListView 1 3");                  // whole cart saved
            await h.Do("select ItemListView 3");                  // item detail
            await h.Do("type ItemQtyEntry 4");
            await h.Do("tap Add");                                // one cart line saved
            await h.Do("step ItemListView 1 2");                  // one step down, saved to the cart
            // Item 1 ends at 2 after being stepped to 3 and then one down, and item 3 holds the 4
            // typed on the detail page, so the cart keeps the latest quantity per item rather than
            // one row per change.
            var Cart = await AppHarness.Fetch(g => g.GetSalableItemDETOrderCart<GetSalableItemDETOrderCartType>(1, 22, 2));
            Assert.Equal("1 x2,3 x4", string.Join(",", Cart.Select(x => $"{x.ItemId} x{x.Quantity:0.##}")));
            var Order = Vm(h).SalesOrderData;
            // The other tests' totals give four of item 1 as 40 and four of item 3 as 56, so 2 ×
            // 10 + 4 × 14 = 76 matches the grand total here.
            Assert.Equal((2.0, 76.0), (Order.SalesItems[0].Qty, Order.GrandTotal));

            await h.Do("tap Save");
            Assert.Contains("Order Saved", await h.Do("answer yes"));
            await h.Do("answer ok");
            // After the saved alert is answered, the order page is no longer on screen and the
            // customer code can be searched again to show the pending count.
            Assert.IsNotType<OrderItemSearchPage>(h.Screen.CurrentPage);
            await h.Do("type CustomerCodeEntry PC1001");
            Assert.Contains("Pending Orders :\n1\n", await h.Do("tap Search"));

            // Saving moved the order to the pending list under id 1001 and emptied the cart.
            var Pending = (await AppHarness.Fetch(g => g.MobOnlineGetCustomerPendingSalesOrder<MobOnlineGetCustomerPendingSalesOrderType>(22))).Single();
            Assert.Equal(("SO-1", 76m, 1001L), (Pending.VchNo, Pending.GrandTotal, Pending.SalesOrderId));
            Assert.Empty(await AppHarness.Fetch(g => g.GetSalableItemDETOrderCart<GetSalableItemDETOrderCartType>(1, 22, 2)));
            // The SO voucher number now reads 2 for the next order.
            Assert.Equal(2, (await (await HorizonMainClass.GetData.GetVoucherNo("SO", 7, 2026)).ToListAsync()).Last().Vno);
            // The first listed item still shows 240 in stock, so storing an order does not move
            // stock.
            Assert.Equal(240m, (await AppHarness.Fetch(g => g.MobOnlineGetItemListWithPrice<MobOnlineGetItemListWithPriceType>(1, 2)))[0].StockBalance);
        }

        [Fact]
        public async Task StoredOrderOpensFromTheOrderListSavesChangesPrintsAndCopies()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await SaveOrder(h, "step ItemListView 1 3");
            await OpenStoredOrder(h);
            var Order = Vm(h).SalesOrderData;
            // A stored order opens in UPDATE mode with its saved id and number, and its item list
            // shows only the order's own lines.
            Assert.Equal(("SO-1", 1001, "UPDATE", false), (Order.VoucherNumber, Order.SalesOrderId, Order.SaveMode, Order.TransationFlg));

            Assert.Contains("list #ItemListView: 1 rows\n   1. GLUCO BISCUIT 100G", await h.Do("show"));   // just the order's lines
            await h.Do("step ItemListView 1 4");
            await h.Do("tap Preview");
            // Printing an order with unsaved changes asks to save them first; answering yes stores
            // the new quantity, so four units at 10 make the pending total 40 where three made 30.
            Assert.Contains("Do you want to save any modifications?", await h.Do("tap Print"));
            Assert.Contains("Order Modifications Saved", await h.Do("answer yes"));
            await h.Do("answer ok");
            string Pdf = h.LastPdf();
            Assert.Contains("(SALES ORDER)", Pdf);
            Assert.Contains("Order No: SO-1", Pdf);
            Assert.Contains("PENDING", Pdf);
            Assert.Equal(40m, (await AppHarness.Fetch(g => g.MobOnlineGetCustomerPendingSalesOrder<MobOnlineGetCustomerPendingSalesOrderType>(22))).Single().GrandTotal);

            // Duplicate turns the open order into a new one, SO-2, on the same view model: its id
            // drops to 0, its mode goes back to SAVE, and its lines are written back into the
            // cart.
            await h.Do("tap Duplicate");
            Assert.Contains("SO-2", await h.Do("answer yes"));
            Assert.Equal((0, "SAVE"), (Order.SalesOrderId, Order.SaveMode));
            var Cart = await AppHarness.Fetch(g => g.GetSalableItemDETOrderCart<GetSalableItemDETOrderCartType>(1, 22, 2));
            Assert.Equal("1 x4", string.Join(",", Cart.Select(x => $"{x.ItemId} x{x.Quantity:0.##}")));
        }

        [Fact]
        public async Task OrderConvertsToABillWhoseSaveMarksTheOrderBilled()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.OpenCustomer("PC1001");
            await h.Do("tap New Order");
            await h.Do("tap Preview");
            Assert.Contains("No Connectivity", await h.Do("tap Convert to Bill"));   // the code's message for an order not saved yet
            await h.Do("answer ok");
            await h.Do("tap Ok");
            // The order is saved here so that the second Convert to Bill works on a stored
            // voucher.
            await h.SaveOnScreen("step ItemListView 3 4");

            await OpenStoredOrder(h);
            await h.Do("tap Preview");
            Assert.Contains("SB-1", await h.Do("tap Convert to Bill"));
            // The bill page's voucher points back at order series SO, number 1 and ledger 22, and
            // it carries the order's lines with their quantities.
            var Bill = h.OnUi(() => ((BillItemSearchViewModel)h.Screen.CurrentPage.BindingContext).SalesBillData);
            Assert.Equal(("SO", 1, 22), (Bill.AgnstSeries, Bill.AgnstVno, Bill.LedgerId));
            Assert.Equal("MANGO DRINK 200ML 4", string.Join(",", Bill.SalesItems.Select(x => x.ItemName + " " + x.Qty)));
            await h.SaveOnScreen("show");

            // Saving the bill takes the order off the pending list and marks it billed in the
            // customer summary with the bill amount, 56 for four units at 14.
            Assert.Empty(await AppHarness.Fetch(g => g.MobOnlineGetCustomerPendingSalesOrder<MobOnlineGetCustomerPendingSalesOrderType>(22)));
            var Summary = (await AppHarness.Fetch(g => g.MobOnlineGetCustomerWiseOrderSummary<MobOnlineGetCustomerWiseOrderSummaryType>(22))).Single();
            Assert.Equal((true, 56m), (Summary.BilledFlag, Summary.BillAmount));
            // The third row of the item list at godown 2 is read after the bill is saved.
            Assert.Equal(92m, (await AppHarness.Fetch(g => g.MobOnlineGetItemListWithPrice<MobOnlineGetItemListWithPriceType>(1, 2)))[2].StockBalance);
        }

        [Fact]
        public async Task AutoGeneratedOrderCartTakesTheLastBillWhenThereIsNoOrder()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.OpenCustomer("PC1001");
            await h.Do("tap New Bill");
            // A bill, not an order, is saved first, with two units of the second row, so the
            // customer has a last bill but no order.
            await h.SaveOnScreen("step ItemListView 2 2");
            await h.OpenCustomer("PC1001");
            // With no order on file, Auto Generate Order fills the new order from that last bill.
            Assert.Contains("SO-1", await h.Do("tap Auto Generate Order"));
            Assert.Equal("CREAM BISCUIT 75G 2", string.Join(",", Vm(h).SalesOrderData.SalesItems.Select(x => x.ItemName + " " + x.Qty)));
            await h.SaveOnScreen("step ItemListView 1 1");

            await h.OpenCustomer("PC1001");
            await h.Do("tap Auto Generate Order");
            // Once an order exists, the next auto order holds both the bill's cream biscuits and
            // the order's gluco biscuit; the lines are sorted by name before they are joined.
            Assert.Equal("CREAM BISCUIT 75G 2,GLUCO BISCUIT 100G 1", string.Join(",", Vm(h).SalesOrderData.SalesItems.OrderBy(x => x.ItemName).Select(x => x.ItemName + " " + x.Qty)));
        }

        /// <summary>
        /// The Command is run on the new order page by SaveOnScreen, which saves the order after
        /// it.
        /// </summary>
        private static async Task SaveOrder(AppHarness h, string Command)
        {
            await h.OpenCustomer("PC1001");
            await h.Do("tap New Order");
            await h.SaveOnScreen(Command);
        }

        /// <summary>The customer's first order, opened from the Orders tab of the Billing start page.</summary>
        private static async Task OpenStoredOrder(AppHarness h)
        {
            await h.OpenCustomer("PC1001");
            await h.Do("tap Orders");
            await h.Do("select OrderReportListView 1");
        }

        /// <summary>
        /// The binding context is read on the UI thread through OnUi, and the cast throws if the
        /// current page is not bound to an OrderItemSearchViewModel.
        /// </summary>
        private static OrderItemSearchViewModel Vm(AppHarness h) => h.OnUi(() => (OrderItemSearchViewModel)h.Screen.CurrentPage.BindingContext);
    }
}
