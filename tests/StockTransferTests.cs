/*
 * Walks stock transfers out of and into the van through the screens, then reads stock and the
 * transfer cart straight from the server to check what each save did. VAN 1 is godown 2 and VAN 2
 * is godown 3 in these calls: moving items out of VAN 1 lowers Stock(item, 2) and raises
 * Stock(item, 3). The cart is kept on the server per source and destination godown pair. It fills
 * as rows are stepped, is emptied by a save, and is reloaded when the same pair is picked again.
 * Saved transfers are reopened from ReportListView to print, duplicate or change them.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CyveZo;
using TorroVan.ViewModels;
using Xunit;

namespace VanSales.Tests
{
    /// <summary>
    /// Stock transfer out and stock transfer in: the start pages, the item search pages,
    /// StockTransferMaster and StockJournalItemsViewModel.
    /// </summary>
    public class StockTransferTests
    {
        /// <summary>Stock (base units) of an item in a godown as the server's item list now answers it.</summary>
        private static async Task<decimal> Stock(int ItemId, int GodownId) =>
            (await (await HorizonMainClass.GetData.MobOnlineGetItemListWithPrice<MobOnlineGetItemListWithPriceType>(1, GodownId)).FirstAsync(i => i.ItemId == ItemId)).StockBalance;

        /// <summary>
        /// Returns the cart as "item:qty" pairs joined by commas, or an empty string when it is
        /// empty; the double cast drops a decimal's trailing zeros so that 2.00 prints as 2.
        /// </summary>
        private static async Task<string> Cart(int SourceGodownId, int DestinationGodownId) =>
            string.Join(",", await (await HorizonMainClass.GetData.GetSalableItemDETStockJournalCart<GetSalableItemDETStockJournalCartType>(SourceGodownId, DestinationGodownId, 1, 1))
                .Select(l => l.ItemId + ":" + (double)l.Quantity).ToListAsync());

        [Fact]
        public async Task TransferOutMovesStockFromTheVanClearsTheCartAndReopensToPrint()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.Do("tap Stock Transfer Out");
            await h.Do("tap New Stock Transfer OUT");
            // Saving is refused first for a missing destination and then for an empty item list.
            Assert.Contains("Please Select Destination godown", await h.Do("tap Save"));
            await h.Do("answer ok");
            await h.Do("pick DestinationGodownPicker VAN 2");
            Assert.Contains("No Items to save", await h.Do("tap Save"));
            await h.Do("answer ok");
            await h.Do("step ItemListView 1 2");
            await h.Do("step ItemListView 3 2");
            // Switching row 3 to OUTER keeps its added count at 2, and the cart still reads 2 for
            // item 3.
            Assert.Contains("Added : | 2 | picker \"Unit\": \"OUTER\"", await h.Do("pick ItemListView[3].Unit OUTER"));
            Assert.Equal("1:2,3:2", await Cart(2, 3));
            string NewPreview = await h.Do("tap Preview");
            Assert.Contains("From :\nVAN 1\nTo :\nVAN 2", NewPreview);
            Assert.Contains("MANGO DRINK 200ML | 2 | 240 | OUTER | 480", NewPreview);   // 24 PCS at 10
            await h.Do("tap Ok");
            Assert.Contains("Stock Transfer OUT Saved", await h.Do("tap Save"));
            Assert.Contains("1. SJ-1 |", await h.Do("answer ok"));

            // Two of item 1 move from 240 to 238 and from 120 to 122. Two OUTER of item 3 are 24
            // base units, so 72 becomes 48 and 72 becomes 96.
            Assert.Equal((238m, 122m), (await Stock(1, 2), await Stock(1, 3)));
            Assert.Equal((48m, 96m), (await Stock(3, 2), await Stock(3, 3)));
            Assert.Equal("", await Cart(2, 3));

            await h.Do("select ReportListView 1");
            string Preview = await h.Do("tap Preview");
            Assert.Contains("From :\nVAN 1\nTo :\nVAN 2", Preview);
            Assert.Contains("list #StockJournalItemList: 2 rows", Preview);
            await h.Do("tap Print");
            await h.Do("answer no");
            string Pdf = h.Printed("StockTransfer");
            Assert.Contains("STOCK TRANSFER OUT", Pdf);
            Assert.Contains("From: VAN 1    To: VAN 2", Pdf);
            Assert.Contains("MANGO DRINK 200ML         2       OUTER", Pdf);
        }

        [Fact]
        public async Task TransferInBringsStockToTheVanAndItsCopyIsSavedAnew()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.Do("tap Stock Transfer In");
            await h.Do("tap New Stock Transfer IN");
            await h.Do("pick SourceGodownPicker VAN 2");
            Assert.Contains("GLUCO BISCUIT 100G", await h.Do("select ItemListView 1"));
            await h.Do("type ItemQtyEntry 4");
            await h.Do("tap Add");
            await h.Do("step ItemListView 2 3");
            Assert.Contains("Stock Transfer IN Saved", await h.Do("tap Save"));
            Assert.Contains("1. SJ-1 |", await h.Do("answer ok"));

            await h.Do("select ReportListView 1");
            await h.Do("tap Preview");
            await h.Do("tap Duplicate");
            // Duplicate gives the opened transfer in a new number, SJ-2, and printing saves it, so
            // the same lines move a second time.
            Assert.Contains("SJ-2", await h.Do("answer yes"));
            await h.Do("tap Print");
            Assert.Contains("Stock Transfer Saved", await h.Do("answer yes"));
            await h.Do("answer ok");

            // Four of item 1 twice is 8: 240 + 8 = 248 and 120 − 8 = 112. Three of item 2 twice is
            // 6: 144 → 150 and 96 → 90.
            Assert.Equal((248m, 112m), (await Stock(1, 2), await Stock(1, 3)));
            Assert.Equal((150m, 90m), (await Stock(2, 2), await Stock(2, 3)));
            string Pdf = h.Printed("StockTransfer");
            Assert.Contains("STOCK TRANSFER IN", Pdf);
            Assert.Contains("Voucher No: SJ-2", Pdf);
            Assert.Contains("GLUCO BISCUIT 100G        4       PCS", Pdf);
        }

        [Fact]
        public async Task TheSteppedCartIsKeptOnTheServerPerGodownPairAndReloaded()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.Do("tap Stock Transfer Out");
            await h.Do("tap New Stock Transfer OUT");
            await h.Do("pick DestinationGodownPicker VAN 2");
            await h.Do("step ItemListView 1 2");
            await h.Do("step ItemListView 3 1");
            await h.Do("step ItemListView 3 0");
            // Stepping row 3 to 1 and back to 0 deletes its cart line, and a cart for another
            // destination, godown 1, stays empty.
            Assert.Equal("1:2", await Cart(2, 3));
            Assert.Equal("", await Cart(2, 1));

            await h.Do("back");
            await h.Do("tap New Stock Transfer OUT");
            // Picking the same destination again reloads the stepped cart into the page, with its
            // quantity and unit.
            Assert.Contains("1. GLUCO BISCUIT 100G | Stock : | 240 | MRP : | 10 | Price : | 8.5 | Added : | 2", await h.Do("pick DestinationGodownPicker VAN 2"));
            var Vm = h.OnUi(() => (StkTransferOutItemSearchViewModel)h.Screen.CurrentPage.BindingContext);
            Assert.Equal(("GLUCO BISCUIT 100G", 2.0, "PCS"), (Vm.StockTransferOutData.StockTransferItems.Single().ItemName, Vm.StockTransferOutData.StockTransferItems.Single().Qty, Vm.StockTransferOutData.StockTransferItems.Single().Unit));
        }

        [Fact]
        public async Task AnOpenedTransferIsChangedInPlace()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.Do("tap Stock Transfer Out");
            await h.Do("tap New Stock Transfer OUT");
            await h.Do("pick DestinationGodownPicker VAN 2");
            await h.Do("step ItemListView 1 2");
            await h.Do("tap Save");
            await h.Do("answer ok");

            // The reopened transfer lists item 1 with stock 238.0 after the first save.
            Assert.Contains("1. GLUCO BISCUIT 100G | Stock : | 238.0 | MRP : | 10 | Price : | 8.5 | Added : | 2", await h.Do("select ReportListView 1"));
            await h.Do("step ItemListView 1 3");
            Assert.Contains("Stock Transfer OUT Saved", await h.Do("tap Save"));
            string List = await h.Do("answer ok");
            Assert.Contains("list #ReportListView: 1 rows", List);
            Assert.Contains("1. SJ-1 |", List);
            // Saving the opened transfer with 3 replaces its 2 rather than adding to it, so stock
            // moves by 3 in all: 237 and 123, with still one transfer in the list.
            Assert.Equal((237m, 123m), (await Stock(1, 2), await Stock(1, 3)));
        }
    }
}
