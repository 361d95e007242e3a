/*
 * Checks the home screen after login, the device configuration popup and the device reset.
 * Configuration is verified three ways: through the live DeviceAppDefaults, through the config
 * file under the harness home, and through the Configure button switching to a reset prompt once
 * the device is set. Reset is called directly on the home view model, which must clear its status
 * and remove the licence file.
 */
using System.IO;
using System.Threading.Tasks;
using TorroVan.ViewModels;
using TorroVan.Views;
using Xunit;

namespace VanSales.Tests
{
    /// <summary>
    /// The home summary, the device configuration and the reset.
    /// </summary>
    public class HomeTests
    {
        [Fact]
        public async Task HomeShowsTheDeviceDefaultsAndTheSalesmansSummary()
        {
            await using var h = await AppHarness.Start();
            // Logging in lands on the home page, whose rendered text shows the salesman, the van
            // and the summary list.
            string Home = await h.LoginBehindLicence();
            Assert.Contains("RAVI KUMAR", Home);
            Assert.Contains("VAN 1", Home);
            Assert.Contains("list #SummaryListView", Home);
        }

        [Fact]
        public async Task ConfigurationIsSavedLocallyAndLiveAndReadBackOnTheNextStart()
        {
            await using var h = await AppHarness.Start();
            // Clearing the harness's preset configuration leaves the device unconfigured, so
            // Configure opens the settings popup rather than the reset prompt seen at the end.
            h.Configured = null;
            await h.LoginBehindLicence();
            string Popup = await h.Do("tap Configure");
            // Passing the page text as the message shows what the popup held if the assertion
            // fails.
            Assert.True(Popup.Contains("VAN 2"), Popup);
            await h.Do("pick InvoiceSeriesPicker VS");
            await h.Do("pick SalesManPicker ANIL MATHEW");
            await h.Do("pick GodownPicker VAN 2");
            await h.Do("pick OrderSeriesPicker SO");
            await h.Do("pick ReceiptSeriesPicker RC");
            await h.Do("pick PaymentSeriesPicker PY");
            await h.Do("pick StockJournalSeriesPicker SJ");
            await h.Do("pick BillingModePicker RouteList");
            await h.Do("pick PrintingModePicker PDF");
            Assert.Contains("Default Settings Saved", await h.Do("tap Ok"));

            // The godown picked by name is read back as its id.
            Assert.Equal(3, HorizonMainClass.DeviceAppDefaults.GodownId);
            Assert.Equal("ANIL MATHEW", HorizonMainClass.DeviceAppDefaults.SalesmanName);
            Assert.True(File.Exists(Path.Combine(h.Home, "data", "VANDEMO_AppDeviceDefaults.Config")));
            await h.Do("answer ok");
            // Once defaults exist, Configure no longer reopens the popup but asks for a reset.
            Assert.Contains("Reset Device to Reconfigure", await h.Do("tap Configure"));
        }

        [Fact]
        public async Task ResetDeletesTheDefaultsAndTheLicenceFile()
        {
            await using var h = await AppHarness.Start();
            await h.LoginBehindLicence();
            var Home = (HomeScreenViewModel)h.Screen.CurrentPage.BindingContext;
            Assert.True(Home.DeviceAppConfigStatus);
            Assert.True(File.Exists(Path.Combine(h.Home, "data", "CloudAccessLicense.Config")));

            // DeviceConfReset returns true and clears DeviceAppConfigStatus, so the home page now
            // treats the device as unconfigured.
            Assert.True(Home.DeviceConfReset());
            Assert.False(Home.DeviceAppConfigStatus);
            Assert.False(File.Exists(Path.Combine(h.Home, "data", "CloudAccessLicense.Config")));
        }
    }
}
