/*
 * Exercises expense payments three ways: through the UI, through PaymentVoucher directly and
 * through PaymentEntryViewModel, then reads them back from the godown payment summary. The UI test
 * saves a bank payment that is printed and a cash payment that is not. It then checks both in the
 * list and the first in the PDF. The other two tests pin guards: a blank series throws, and a
 * voucher already saved is not sent a second time.
 */
using System;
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
    /// Expense payments: PaymentEntryStartPage, PaymentEntryPage, PaymentEntryViewModel, PaymentVoucher.
    /// </summary>
    public class PaymentTests
    {
        [Fact]
        public async Task PaymentsOfTheVanAreSavedListedAndPrinted()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            Assert.Contains("list #ReportListView: 0 rows", await h.Do("tap Payments"));
            string Page = await h.Do("tap New Payment Entry");
            // The expense picker shows only this van's own expense ledgers plus the shared one,
            // never those of another van.
            Assert.Contains("1)FUEL EXPENSES VAN 1 2)VAN MAINTENANCE VAN 1 3)STAFF WELFARE", Page);
            Assert.DoesNotContain("VAN 2", Page);
            // Saving with no expense and no amount stops at the amount prompt before anything is
            // written.
            Assert.Contains("Please Enter Received Amount", await h.Do("tap Save"));
            await h.Do("answer ok");

            await h.Do("pick \"Select Expense\" FUEL EXPENSES VAN 1");
            await h.Do("type AmountEntry 250");
            await h.Do("toggle Bank");
            await h.Do("pick \"Select Bank\" STATE BANK OF INDIA");
            await h.Do("type ChqNoEntry 123456");
            await h.Do("type DatePicker 2026-12-20");
            await h.Do("type NarrationEntry diesel");
            Assert.Contains("Do you want to print ?", await h.Do("tap Save"));
            // Answering yes prints and returns to the list, where the new voucher is numbered
            // PY-1.
            Assert.Contains("1. PY-1 |", await h.Do("answer yes"));

            await h.Do("tap New Payment Entry");
            await h.Do("pick \"Select Expense\" VAN MAINTENANCE VAN 1");
            await h.Do("type AmountEntry 400");
            await h.Do("tap Save");
            // Declining the print still saves; the list now holds both vouchers, the latest
            // numbered PY-2.
            string List = await h.Do("answer no");
            Assert.Contains("list #ReportListView: 2 rows", List);
            Assert.Contains("PY-2 |", List);
            Assert.Contains("| VAN MAINTENANCE VAN 1 | 400", List);
            Assert.Contains("| FUEL EXPENSES VAN 1 | 250", List);

            // Only the first payment was printed, so the PaymentPrint output carries the bank
            // payment's cheque details and narration.
            string Pdf = h.Printed("PaymentPrint");
            Assert.Contains("Paid to: FUEL EXPENSES VAN 1    Godown: VAN 1", Pdf);
            Assert.Contains("Amount: 250.00    Cheque 123456 dated 20/12/2026 STATE BANK OF INDIA", Pdf);
            Assert.Contains("Narration: diesel", Pdf);
        }

        [Fact]
        public async Task APaymentWithoutASeriesIsNotSent()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            // A series of a single space counts as no series, so Save throws before sending.
            var Payment = new PaymentVoucher(HorizonMainClass.DeviceAppDefaults) { Series = " ", LedgerId = 9, RecAmt = 100 };
            // ThrowsAsync requires exactly the base Exception type, not a subclass, and its
            // message is compared in full.
            Assert.Equal("## Please Select Series", (await Assert.ThrowsAsync<Exception>(() => Payment.Save())).Message);
        }

        [Fact]
        public async Task ASavedPaymentIsNotSentAgain()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            var Vm = new PaymentEntryViewModel();
            await Vm.OnAppearing();
            Vm.SelectedExpense = Vm.ExpenseList.First();
            Vm.PaymentDat.RecAmt = 300;
            Assert.True(await Vm.SavePayment());
            // A second call on the same view model returns false, and the summary below confirms
            // that only one payment was stored.
            Assert.False(await Vm.SavePayment());

            var Listed = await (await HorizonMainClass.GetData.MobOnlineGetGodownWisePaymentsSummary<MobOnlineGetGodownWisePaymentsSummaryType>(2)).ToListAsync();
            // The listed row must carry the same PaymentId the view model holds after its save.
            Assert.Equal(("PY-1", 300m, Vm.PaymentDat.PaymentId), (Listed.Single().VchNo, Listed.Single().RecAmt, Listed.Single().PaymentId));
        }
    }
}
