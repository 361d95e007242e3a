using System;
using System.Linq;
using FormsConsole;
using TorroVan;
using TorroVan.ViewModels;
using Xamarin.Forms;

namespace BillBook.Droid
{
    /// <summary>
    /// What the phone head does, on the console: starts Forms, registers the head's services,
    /// creates and starts App with this device's id and name, and runs the text screen until
    /// quit. Settings (option, else environment variable): --device / VANSALES_DEVICE (device id and
    /// name, default this machine's name) and --server / VANSALES_SERVER (the address of the ERP
    /// cloud, e.g. the stand-in at http://127.0.0.1:5080; default App's own addresses).
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            string Device = Setting(args, "--device", "VANSALES_DEVICE") ?? Environment.MachineName;
            StartApp(Device, Device, Setting(args, "--server", "VANSALES_SERVER"));
            new Screen().Run(Console.In, Console.Out);
        }

        /// <summary>
        /// Starts App as the head does: Forms first, then the head's services, then App, pointed at
        /// the server when one is given, and its start (which reads the licence file and shows
        /// LoginPage).
        /// </summary>
        public static App StartApp(string DeviceId, string DeviceName, string ServerUrl)
        {
            ConsolePlatform.Init();
            DependencyService.Register<IOpenPDFFileService, PdfFileService>();
            DependencyService.Register<IPrintService, PdfFileService>();
            return ConsolePlatform.Invoke(() =>
            {
                var app = new App(DeviceId, DeviceName);
                if (!string.IsNullOrEmpty(ServerUrl))
                {
                    HorizonMainClass.SftInfo.RemoteResourceURL = ServerUrl.TrimEnd('/');
                    HorizonMainClass.SftInfo.VASServicesURL = ServerUrl.TrimEnd('/');
                }
                Application.Current = app;
                app.SendStart();
                return app;
            });
        }

        private static string Setting(string[] args, string Option, string Variable)
        {
            int At = Array.IndexOf(args, Option);
            return At >= 0 && At + 1 < args.Length ? args[At + 1] : Environment.GetEnvironmentVariable(Variable);
        }
    }
}
