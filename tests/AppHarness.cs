using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using BillBook.Droid;
using CyveZo;
using ErpServer;
using FormsConsole;
using Microsoft.AspNetCore.Builder;
using TelmeVel.DatabaseClasses;
using TelmeVel.GeneralClasses;
using TorroVan.ViewModels;
using Xamarin.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace VanSales.Tests
{
    /// <summary>
    /// One run of the program as a user has it: the ERP server stand-in on a loopback port with a
    /// fresh store, and App started by the phone head on the Forms console, in its own home folder
    /// (licence file, device defaults, PDFs). Tests drive it through the text screen's commands.
    /// </summary>
    public sealed class AppHarness : IAsyncDisposable
    {
        public const string Device = "TEST-DEVICE";
        public WebApplication Server { get; private set; }
        public string Url { get; private set; }
        public Screen Screen { get; } = new Screen();

        /// <summary>
        /// The device defaults the device is configured with before login (salesman 1, van 1 and
        /// the seed's series), as the device configuration leaves them; null leaves the device
        /// unconfigured.
        /// </summary>
        public MobileDeviceDefaults Configured { get; set; } = new MobileDeviceDefaults
        {
            SalesManId = 1, SalesmanName = "RAVI KUMAR", GodownId = 2, GodownName = "VAN 1", BillSeries = "SB", SalesOrderSeries = "SO",
            ReceiptSeries = "RC", PaymentSeries = "PY", StockJournalSeries = "SJ", DefaultBillingMode = "POS", DefaultPrintingMode = "PDF"
        };
        public string Home { get; private set; }

        /// <summary>
        /// One loopback port for every run: the app's web handler keeps one HttpClient for the
        /// process, and its base address cannot change once it has sent a request.
        /// </summary>
        private static readonly int Port = FreePort();

        private static int FreePort()
        {
            var Listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            Listener.Start();
            int Free = ((System.Net.IPEndPoint)Listener.LocalEndpoint).Port;
            Listener.Stop();
            return Free;
        }

        public static async Task<AppHarness> Start()
        {
            var h = new AppHarness { Home = Path.Combine(Path.GetTempPath(), "vansales-test-" + Guid.NewGuid().ToString("N")) };
            Environment.SetEnvironmentVariable("HOME", h.Home);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(h.Home, "data"));
            Environment.SetEnvironmentVariable("VANSALES_PDF_DIR", Path.Combine(h.Home, "pdf"));
            Directory.CreateDirectory(Path.Combine(h.Home, "data"));
            h.Server = ErpServerApp.Build(new[] { "--urls", "http://127.0.0.1:" + Port });
            await h.Server.StartAsync();
            h.Url = h.Server.Urls.First();
            BillBook.Droid.Program.StartApp(Device, Device, h.Url);
            await Idle();
            return h;
        }

        public static Task Idle() => ConsolePlatform.WaitIdleAsync(TimeSpan.FromSeconds(60));

        /// <summary>Runs a text-screen command and fails the test on a command error.</summary>
        public async Task<string> Do(string Command)
        {
            string Screen = await this.Screen.Execute(Command);
            Assert.False(Screen.StartsWith("no such") || Screen.StartsWith("not ") || Screen.StartsWith("unknown") || Screen.StartsWith("no row"), Command + ": " + Screen);
            return Screen;
        }

        public T OnUi<T>(Func<T> Read) => ConsolePlatform.Invoke(Read);

        /// <summary>The customer's e-mail on the ledger details the bill or order page on top was opened with.</summary>
        public string OpenedCustomerEmail() => OnUi(() => Screen.CurrentPage.BindingContext is BillItemSearchViewModel Bill
            ? Bill.SalesBillData.LedgerInfo.CustomerEmail : ((OrderItemSearchViewModel)Screen.CurrentPage.BindingContext).SalesOrderData.LedgerInfo.CustomerEmail);

        /// <summary>
        /// Begins behind the licence: sets what a passed licence leaves (the cloud user id and the
        /// company list the cloud returns for the user), then chooses the company on LoginPage and
        /// logs the ERP user in, which opens AppShell's home page.
        /// </summary>
        public async Task<string> LoginBehindLicence(string User = "ADMIN", string Password = "admin")
        {
            if (Configured != null)
                new DeviceAppDefaultsManager().SaveAppDefaults(Configured, "VANDEMO");
            HorizonMainClass.CloudAccessConf.CloudUserId = 1;
            EnvironmentValues.CloudAccessConf = HorizonMainClass.CloudAccessConf;
            var Companies = await new CloudAccessManager(HorizonMainClass.SftInfo, HorizonMainClass.UserInfo, HorizonMainClass.CloudAccessConf, Device, Device).GetCompanyListWeb(1);
            ConsolePlatform.Invoke(() =>
            {
                ((LoginViewModel)Screen.CurrentPage.BindingContext).DatabaseList = Companies;
                Screen.Find<View>("PopUpDatabaseList").IsVisible = true;
            });
            await Do("select DatabaseListView 1");
            await Do("pick UserPicker " + User);
            await Do("type PasswordEntry " + Password);
            return await Do("tap Login");
        }

        /// <summary>The Billing start page with the customer of a phone number or privilege card found.</summary>
        public async Task OpenCustomer(string Code)
        {
            await Do("tap Billing");
            await Do("type CustomerCodeEntry " + Code);
            await Do("tap Search");
        }

        /// <summary>Does the command on the open bill or order page, then saves it for cash.</summary>
        public async Task SaveOnScreen(string Command)
        {
            await Do(Command);
            await Do("tap Save");
            Assert.Contains(" Saved", await Do("answer yes"));
            await Do("answer ok");
        }

        /// <summary>What the server now holds, read through the program's own FetchData.</summary>
        public static async Task<List<T>> Fetch<T>(Func<FetchData, Task<IAsyncEnumerable<T>>> Call) => await (await Call(HorizonMainClass.GetData)).ToListAsync();

        /// <summary>The text of the PDF the head kept last.</summary>
        public string LastPdf() =>
            Encoding.Latin1.GetString(File.ReadAllBytes(Directory.GetFiles(Path.Combine(Home, "pdf")).OrderBy(f => File.GetLastWriteTimeUtc(f)).Last()));

        /// <summary>The text of the last PDF the head kept from the app's file of that name.</summary>
        public string Printed(string Name) =>
            File.ReadAllText(Directory.GetFiles(Path.Combine(Home, "pdf"), Name + "-*").OrderBy(f => f).Last());

        public async ValueTask DisposeAsync()
        {
            // Dialogs left open would still be pending on the next run's screen.
            for (int i = 0; i < 10 && Screen.PendingAlert != null; i++)
                await Screen.Execute("answer no");
            await Server.StopAsync();
            await Server.DisposeAsync();
            try { Directory.Delete(Home, true); } catch (IOException) { }
        }
    }
}
