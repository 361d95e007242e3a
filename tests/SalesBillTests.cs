using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using CyveZo;
using TelmeVel.DatabaseClasses;
using TelmeVel.DataModels;
using TorroVan.ViewModels;
using TorroVan.Views;
using Xunit;

namespace VanSales.Tests
{
    /// <summary>
    /// Sales bill: BillItemSearchPage from the Billing start page, against the server stand-in.
    /// Customers: 9847000021 SREE KRISHNA STORES (21, GST registered), PC1001 NEW INDIA BAKERY (22).
    /// </summary>
    public class SalesBillTests
    {
        [Fact]
        public async Task BillIsMadeSavedAndEInvoicedAndTheServerMovesOn()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.OpenCustomer("9847000021");
            Assert.Contains("SB-1", await h.Do("tap New Bill"));
            // An empty bill is refused with a dialog, which must be dismissed with "answer ok"
            // before any further command.
            Assert.Contains("No Items to save", await h.Do("tap Save"));
            await h.Do("answer ok");

            await h.Do("step ItemListView 1 12");                 // GLUCO 12: whole cart saved, scheme gives 1 free
            await h.Do("select ItemListView 3");
            await h.Do("tap ItemListView[3].MANGO DRINK 200ML");  // item detail
            await h.Do("type ItemQtyEntry 4");
            await h.Do("tap Add");                                // one cart line saved
            var Bill = Vm(h).SalesBillData;
            Assert.Equal(new[] { "12 PCS free 1", "4 PCS free 0" }, Bill.SalesItems.Select(x => $"{x.Qty} {x.Unit} free {x.FQty}"));
            // The totals are 152 for items plus 24.36 of tax, which makes 176.36, rounded to 176
            // with a −0.36 round-off.
            Assert.Equal((152.0, 24.36, 176.0, -0.36), (Bill.ItemTotal, Bill.TaxTotal, Bill.GrandTotal, Bill.RoundOff));
            // There are two cart rows for ledger 22's counterpart here, customer 21: one from the
            // stepper and one from item detail.
            Assert.Equal(2, (await AppHarness.Fetch(g => g.GetSalableItemDETBillCart<GetSalableItemDETBillCartType>(1, 21, 2))).Count);

            await h.Do("tap Save");
            // The answers no, ok, yes and ok walk the save, then the e-invoice offer, then its
            // result.
            Assert.Contains("Bill Saved", await h.Do("answer no"));
            Assert.Contains("generate E-Invoice", await h.Do("answer ok"));
            Assert.Contains("E-Invoice Generated", await h.Do("answer yes"));
            await h.Do("answer ok");
            // Once the last dialog is dismissed, the bill page is no longer on top.
            Assert.IsNotType<BillItemSearchPage>(h.Screen.CurrentPage);

            // The first stored SalesMaster id is 1001, and the bill is saved on credit, so Iscash
            // is false.
            var Saved = (await AppHarness.Fetch(g => g.GetMastDataForViewEdit<GetMastDataForViewEditType_SalesMaster>("SalesMaster", 1001))).Single();
            Assert.Equal(("SB", 1, 21, false), (Saved.Series, Saved.Vno, Saved.LedgerId, Saved.Iscash));
            // The expected IRN is the lowercase hex SHA-256 of the GSTIN text, then "INV", then
            // "SB-1", then the current year.
            string Irn = Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes("32AABCD1234E1Z5INVSB-1" + DateTime.Today.Year))).ToLowerInvariant();
            Assert.Equal(Irn, Saved.IRN);
            var Stock = await AppHarness.Fetch(g => g.MobOnlineGetItemListWithPrice<MobOnlineGetItemListWithPriceType>(1, 2));
            Assert.Equal(new[] { 227m, 92m }, new[] { Stock[0].StockBalance, Stock[2].StockBalance });
            // The ledger balance grows by exactly the rounded grand total of 176.
            Assert.Equal(12500 + 4200 + 176m, (await AppHarness.Fetch(g => g.GetLedgerIdInfoForSales<GetLedgerIdInfoForSalesType>(21))).Single().BalAmt);
            Assert.Empty(await AppHarness.Fetch(g => g.GetSalableItemDETBillCart<GetSalableItemDETBillCartType>(1, 21, 2)));
            // Saving advances the SB series, so the next voucher number is 2.
            Assert.Equal(2, (await (await HorizonMainClass.GetData.GetVoucherNo("SB", 1, 2026)).ToListAsync()).Last().Vno);
        }

        [Fact]
        public async Task PrintSavesAnUnsavedBillFirstAndOpensThePdfOfTheStoredBill()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.OpenCustomer("PC1001");
            await h.Do("tap New Bill");
            await h.Do("step ItemListView 2 2");
            // One OUTER is 24 PCS at 17, which is 408, so the preview shows quantity 2 at 408 per
            // OUTER.
            await h.Do("pick ItemListView[2].Unit OUTER");         // 24 PCS at 17
            Assert.Equal("2 OUTER", string.Join(",", (await AppHarness.Fetch(g => g.GetSalableItemDETBillCart<GetSalableItemDETBillCartType>(1, 22, 2))).Select(x => $"{x.Quantity:0.##} {x.SelectedUnit}")));
            Assert.Contains("CREAM BISCUIT 75G | 2 | 408 | OUTER |", await h.Do("tap Preview"));
            Assert.Contains("Bill Not Saved, Do you want to save?", await h.Do("tap Print"));
            await h.Do("answer no");
            // Declining the save also stops the print, so no pdf folder is made.
            Assert.False(Directory.Exists(Path.Combine(h.Home, "pdf")));

            await h.Do("tap Print");
            await h.Do("answer yes");
            // Print saves the bill first, and the PDF is made only from the bill once it is
            // stored.
            Assert.Contains("Bill Saved", await h.Do("answer yes"));
            await h.Do("answer ok");
            string Pdf = h.LastPdf();
            Assert.StartsWith("%PDF", Pdf);
            Assert.Contains("(SALES INVOICE)", Pdf);
            Assert.Contains("Bill No: SB-1", Pdf);
            Assert.Contains("CASH", Pdf);
            Assert.Contains("CREAM BISCUIT 75G", Pdf);
        }

        [Fact]
        public async Task StoredBillOpensFromTheBillListAndACopyIsANewBillWithTheCartFilled()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.OpenCustomer("PC1001");
            await h.Do("tap New Bill");
            await h.Do("tap Preview");
            // Duplicate needs a loaded stored bill. With only a new bill open, it shows a message
            // instead.
            Assert.Contains("No loaded bill to duplicate", await h.Do("tap Duplicate"));
            await h.Do("answer ok");
            await h.Do("tap Ok");
            await h.SaveOnScreen("step ItemListView 2 2");

            await h.OpenCustomer("PC1001");
            await h.Do("tap Bills");
            // The stored bill opens with only its own lines, not the whole item list.
            string Opened = await h.Do("select SalesReportListView 1");
            Assert.Contains("list #ItemListView: 1 rows\n   1. CREAM BISCUIT 75G", Opened);   // just the bill's lines
            var Bill = Vm(h).SalesBillData;
            // A loaded bill is edited in UPDATE mode under its stored id, 1001.
            Assert.Equal(("SB-1", 1001, "UPDATE"), (Bill.VoucherNumber, Bill.SalesId, Bill.SaveMode));
            Assert.Equal("CREAM BISCUIT 75G 2", string.Join(",", Bill.SalesItems.Select(x => x.ItemName + " " + x.Qty)));

            await h.Do("tap Preview");
            await h.Do("tap Duplicate");
            Assert.Contains("SB-2", await h.Do("answer yes"));
            // Bill was captured before the duplicate, so this check holds only if the duplicate
            // resets that same SalesBillData object to id 0 and SAVE. The duplicate also refills
            // the cart with item 2 × 2.
            Assert.Equal((0, "SAVE"), (Bill.SalesId, Bill.SaveMode));
            var Cart = await AppHarness.Fetch(g => g.GetSalableItemDETBillCart<GetSalableItemDETBillCartType>(1, 22, 2));
            Assert.Equal("2 x2", string.Join(",", Cart.Select(x => $"{x.ItemId} x{x.Quantity:0.##}")));
        }

        [Fact]
        public async Task CartFollowsTheStepperAndTheItemDetailAndIsReadBackOnReopening()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.OpenCustomer("PC1001");
            await h.Do("tap New Bill");
            await h.Do("step ItemListView 1 1");
            // Stepping a line back to 0 removes it from the bill and deletes its cart row.
            await h.Do("step ItemListView 1 0");                  // back to 0: line removed, cart line deleted
            Assert.Empty(await AppHarness.Fetch(g => g.GetSalableItemDETBillCart<GetSalableItemDETBillCartType>(1, 22, 2)));
            await h.Do("step ItemListView 2 3");
            await h.Do("step ItemListView 2 7");                  // a jump of more than one step is not taken
            await h.Do("step ItemListView 2 4");                  // one step up is saved to the cart
            Assert.Equal("2 x4", string.Join(",", (await AppHarness.Fetch(g => g.GetSalableItemDETBillCart<GetSalableItemDETBillCartType>(1, 22, 2))).Select(x => $"{x.ItemId} x{x.Quantity:0.##}")));
            // A one-step decrease is saved too, so the cart shows 2 × 3 next to the item-detail
            // line at 10%.
            await h.Do("step ItemListView 2 3");
            await h.Do("select ItemListView 3");
            await h.Do("tap ItemListView[3].MANGO DRINK 200ML");
            await h.Do("type ItemQtyEntry 2");
            await h.Do("type ItemDiscountPercentEntry 10");
            await h.Do("tap Add");
            Assert.Equal(new[] { 3.0, 2.0 }, Vm(h).SalesBillData.SalesItems.Select(x => x.Qty));
            double Total = Vm(h).SalesBillData.GrandTotal;
            var Cart = await AppHarness.Fetch(g => g.GetSalableItemDETBillCart<GetSalableItemDETBillCartType>(1, 22, 2));
            Assert.Equal("2 x3 0%,3 x2 10%", string.Join(",", Cart.Select(x => $"{x.ItemId} x{x.Quantity:0.##} {x.DiscountPercent:0.##}%")));

            await h.Do("back");
            await h.Do("tap New Bill");
            var Bill = Vm(h).SalesBillData;
            Assert.Equal("CREAM BISCUIT 75G 3,MANGO DRINK 200ML 2", string.Join(",", Bill.SalesItems.Select(x => x.ItemName + " " + x.Qty)));
            // Reopening rebuilds the same lines and the same grand total from the cart. The second
            // line carries intra-state CGST and SGST components.
            Assert.Equal(Total, Bill.GrandTotal);
            Assert.Equal(new[] { "TAXABLEAMOUNTGST", "CGST", "SGST" }, Bill.SalesItems[1].TaxConf.Select(x => x.TaxComponentName));
        }

        [Fact]
        public async Task ItemListFiltersOnBillingStockCategoryAndSearch()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.OpenCustomer("PC1001");
            await h.Do("tap New Bill");
            await h.Do("step ItemListView 1 12");
            await h.Do("step ItemListView 6 20");                 // the van's whole stock of detergent
            await h.SaveOnScreen("step ItemListView 2 5");
            await h.OpenCustomer("PC1001");
            // The reopened list starts with PCS as the unit.
            Assert.Contains("picker \"Unit\": \"PCS\"", await h.Do("tap New Bill"));
            // Item 6 is missing because its whole stock was sold, and the zero-stock toggle brings
            // it back.
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 7, 8 }, Vm(h).ItemList.Select(x => (int)x.ItemId));
            Assert.Equal(new[] { 1, 2, 3, 4, 5, 6, 7, 8 }, await ListAfter(h, "toggle ZeroStockFilterCheckBox"));
            await h.Do("toggle ZeroStockFilterCheckBox");
            await h.Do("select ItemListView 1");
            await h.Do("tap ItemListView[1].GLUCO BISCUIT 100G");
            var History = Vm(h).SalesBillItem.ItemBillingHistoryList.Single();
            // The item's billing history holds the 12 sold and the 1 free from the saved bill.
            Assert.Equal((12m, 1m), (History.Qty, History.FreeQty));
            await h.Do("tap Add");

            // Items billed to this customer, 1, 2 and 6, are dropped. Item 6 is also still hidden
            // by the zero-stock filter.
            Assert.Equal(new[] { 3, 4, 5, 7, 8 }, await ListAfter(h, "toggle NonBilledFilterCheckBox"));
            await h.Do("toggle NonBilledFilterCheckBox");
            Assert.Equal(new[] { 1, 2 }, await ListAfter(h, "toggle TopBilledFilterCheckBox"));
            // The top-billed view sets MaxQty to the quantities billed before: 12 for item 1 and 5
            // for item 2.
            Assert.Equal(new[] { 12m, 5m }, Vm(h).ItemList.Select(x => x.MaxQty));
            await h.Do("step ItemListView 2 1");                  // a new line in this view starts at the item's MaxQty
            // Stepping item 2 to 1 starts the line at its MaxQty, 5, not at 1.
            Assert.Equal(5, Vm(h).SalesBillData.SalesItems.Single().Qty);
            await h.Do("toggle TopBilledFilterCheckBox");
            Assert.Equal(new[] { 4 }, await ListAfter(h, "type searchBar soda"));
            await h.Do("type searchBar");
            await h.Do("tap Filter");
            Assert.Equal(new[] { 3, 4, 8 }, await ListAfter(h, "toggle ItemCategoryListView[2].CheckBox"));
        }

        [Theory]
        [InlineData("9847000021", "TAXABLEAMOUNTGST 100,CGST 9,SGST 9")]
        [InlineData("9443000026", "TAXABLEAMOUNTGST 100,IGST 18")]
        public async Task ItemDetailTaxesTheLineByTheCustomersState(string Phone, string Components)
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.OpenCustomer(Phone);
            await h.Do("tap New Bill");
            await h.Do("select ItemListView 1");
            await h.Do("tap ItemListView[1].GLUCO BISCUIT 100G");
            await h.Do("type ItemQtyEntry 10");

            var Item = Vm(h).SalesBillItem;
            // Customer 21 is taxed as CGST 9 plus SGST 9, and the other phone as IGST 18. Either
            // way the rate is 18%, so TaxTot is Taxable × 0.18 rounded to two places.
            Assert.Equal(Components, string.Join(",", Item.TaxConf.Select(x => $"{x.TaxComponentName} {x.ComponentPercentage}")));
            Assert.Equal(Math.Round(Item.Taxable * 0.18, 2), Item.TaxTot);
        }

        [Fact]
        public async Task AutoGeneratedBillCartTakesThePendingOrderBeforeTheLastBill()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.OpenCustomer("PC1001");
            await h.Do("tap New Bill");
            await h.SaveOnScreen("step ItemListView 2 2");
            await h.OpenCustomer("PC1001");
            // With no order, auto-generate fills the bill from the last saved bill, CREAM BISCUIT
            // × 2.
            await h.Do("tap Auto Generate Bill");
            Assert.Equal("CREAM BISCUIT 75G 2", string.Join(",", Vm(h).SalesBillData.SalesItems.Select(x => x.ItemName + " " + x.Qty)));
            await h.Do("back");

            await h.OpenCustomer("PC1001");
            await h.Do("tap New Order");
            await h.SaveOnScreen("step ItemListView 3 4");
            await h.OpenCustomer("PC1001");
            // Once an order is saved, the pending order wins over the last bill. SB-1 is already
            // used, so the new bill is SB-2.
            Assert.Contains("SB-2", await h.Do("tap Auto Generate Bill"));
            Assert.Equal("MANGO DRINK 200ML 4", string.Join(",", Vm(h).SalesBillData.SalesItems.Select(x => x.ItemName + " " + x.Qty)));
        }

        [Fact]
        public async Task CounterSaleStaysOpenPrintsAndStartsTheNextBill()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.Do("tap Billing");
            await h.Do("tap Counter Sale");
            Assert.True(Vm(h).CounterMode);
            await h.Do("step ItemListView 4 2");
            await h.Do("tap Save");
            await h.Do("answer yes");
            // The counter ledger gets no e-invoice question, so the prompt after the save is the
            // print question.
            Assert.Contains("Print ?", await h.Do("answer ok"));   // walk-in ledger: no e-invoice question
            string Next = await h.Do("answer yes");

            Assert.Contains("SB-2", Next);
            // Answering yes to print also clears the lines and starts SB-2 on the same page.
            Assert.Empty(Vm(h).SalesBillData.SalesItems);
            Assert.Contains("Customer: COUNTER SALE", h.LastPdf());
            var Saved = (await AppHarness.Fetch(g => g.GetMastDataForViewEdit<GetMastDataForViewEditType_SalesMaster>("SalesMaster", 1001))).Single();
            // The counter sale is stored on ledger 24 as cash.
            Assert.Equal((24, true), (Saved.LedgerId, Saved.Iscash));
        }

        /// <summary>
        /// Runs one command, then returns the item ids that the view model lists afterwards, in
        /// list order.
        /// </summary>
        private static async Task<int[]> ListAfter(AppHarness h, string Command)
        {
            await h.Do(Command);
            return Vm(h).ItemList.Select(x => (int)x.ItemId).ToArray();
        }

        /// <summary>
        /// The cast throws unless the top page is bound to a BillItemSearchViewModel, so it is
        /// called only while a bill page is on top.
        /// </summary>
        private static BillItemSearchViewModel Vm(AppHarness h) => h.OnUi(() => (BillItemSearchViewModel)h.Screen.CurrentPage.BindingContext);
    }
}
