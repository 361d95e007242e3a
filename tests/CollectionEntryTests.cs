/*
 * Drives the receipt page end to end through the app harness, then checks the saved data and the
 * printed receipt against database read-backs. OpenReceipt builds the page's voucher from the
 * customer's ledger row and pushes the page on the UI thread. Balance rereads that ledger row's
 * balance after saving. One test allocates a receipt across two open bills; the other saves it on
 * account, so the bill balances stay untouched.
 */
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using CyveZo;
using TorroVan.ViewModels;
using TorroVan.Views;
using Xamarin.Forms;
using Xunit;

namespace VanSales.Tests
{
    /// <summary>
    /// Collection (receipt) entry: CollectionEntryPage, CollectionEntryViewModel, ReceiptVoucher.
    /// </summary>
    public class CollectionEntryTests
    {
        /// <summary>
        /// Opens the receipt page for a customer the way the start pages do (POSBillingStartPage's
        /// New Receipt): a LedgerInfoSalesVoucher built from the customer's GetLedgerIdInfoForSales
        /// row.
        /// </summary>
        private static async Task<string> OpenReceipt(AppHarness h, int CustomerId)
        {
            // FirstAsync takes the customer's first ledger row; the decimal balance is cast to
            // double because the voucher's BalAmt is a double.
            var Info = await (await HorizonMainClass.GetData.GetLedgerIdInfoForSales<GetLedgerIdInfoForSalesType>(CustomerId)).FirstAsync();
            // Navigation has to run on the UI thread, so the push goes through OnUi; the "show"
            // command then returns the page as rendered text.
            await h.OnUi(() => Shell.Current.Navigation.PushAsync(new CollectionEntryPage(new LedgerInfoSalesVoucher { LedgerId = CustomerId, LedgerName = Info.LedgerName, BalAmt = (double)Info.BalAmt })));
            return await h.Do("show");
        }

        private static async Task<decimal> Balance(int CustomerId) =>
            (await (await HorizonMainClass.GetData.GetLedgerIdInfoForSales<GetLedgerIdInfoForSalesType>(CustomerId)).FirstAsync()).BalAmt;

        [Fact]
        public async Task ReceiptAllocatedAgainstTwoBillsIsSavedLowersTheBillsAndIsPrinted()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.Do("tap Billing");
            string Page = await OpenReceipt(h, 21);
            // Customer 21 opens with bill OB-1 listed at 12500, which the allocation below clears
            // in full.
            Assert.Contains("OB-1 | 12500 | 12500 | 12500", Page);
            Assert.Contains("HDFC BANK", Page);

            await h.Do("type AmountEntry 15000");
            await h.Do("toggle Bank");
            await h.Do("pick \"Select Bank\" HDFC BANK");
            await h.Do("type ChqNoEntry 4455");
            await h.Do("type DatePicker 2026-12-20");
            await h.Do("type NarrationEntry part payment");
            // The first Save only lists the two open bills. The Ok that follows reports a mismatch
            // because nothing has been allocated against them yet.
            Assert.Contains("list #BillRefList: 2 rows", await h.Do("tap Save"));
            Assert.Contains("Bill Allocation Mismatch", await h.Do("tap Ok"));
            await h.Do("answer ok");
            // Selecting each row allocates from what is left of the 15000: 12500 clears OB-1 to 0,
            // and the remaining 2500 brings OB-2 down to 1700.
            Assert.Contains("entry: \"12500\" | 0", await h.Do("select BillRefList 1"));
            Assert.Contains("entry: \"2500\" | 1700", await h.Do("select BillRefList 2"));
            Assert.Contains("Receipt Saved", await h.Do("tap Ok"));
            await h.Do("answer ok");
            // After the saved message is dismissed, yes answers the print prompt, which produces
            // the ReceiptPrint output checked below.
            await h.Do("answer yes");

            var Bills = await (await HorizonMainClass.GetData.GetCustomerBillWiseRef<GetCustomerBillWiseRefType>(21)).ToListAsync();
            // OB-1 no longer appears, so a fully settled bill drops out of the bill-wise list.
            Assert.Equal(("OB", 2, 1700m), (Bills.Single().Series, Bills.Single().Vno, Bills.Single().balance));
            // The 16700 owed before, less the 15000 received, leaves 1700.
            Assert.Equal(1700m, await Balance(21));
            string Pdf = h.Printed("ReceiptPrint");
            Assert.Contains("Receipt No: RC-1", Pdf);
            Assert.Contains("Cheque 4455 dated 20/12/2026 HDFC BANK", Pdf);
            Assert.Contains("OB-2            20/11/2026    2500.00", Pdf);
        }

        [Fact]
        public async Task AnOnAccountReceiptLowersTheBalanceAndLeavesTheBills()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            await h.Do("tap Billing");
            await OpenReceipt(h, 22);
            await h.Do("type AmountEntry 1000");
            await h.Do("toggle Bank");
            await h.Do("pick \"Select Bank\" HDFC BANK");
            await h.Do("type ChqNoEntry 7788");
            await h.Do("toggle Auto");                            // the allocation leaves the payment mode
            // With Auto toggled, Save skips the bill list and saves at once.
            Assert.Contains("Receipt Saved", await h.Do("tap Save"));
            await h.Do("answer ok");
            await h.Do("answer yes");

            // The bill keeps its 3000 while the ledger balance falls by 1000 to 2000, because an
            // on-account receipt is not set against any bill.
            Assert.Equal(3000m, (await (await HorizonMainClass.GetData.GetCustomerBillWiseRef<GetCustomerBillWiseRefType>(22)).SingleAsync()).balance);
            Assert.Equal(2000m, await Balance(22));
            string Pdf = h.Printed("ReceiptPrint");
            Assert.Contains("Amount: 1000.00    Cheque 7788", Pdf);
            Assert.Contains("On account", Pdf);
        }
    }
}
