// Stands in for what Xamarin.Forms.Platform.Android gives Forms: IPlatformServices (main-thread
// dispatch, timers, named sizes, hashes, streams, app storage, quit), Device.Info, the animation
// ticker and the system resources (the Device.Styles keys).
using System;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsConsole
{
    sealed class ConsolePlatformServices : IPlatformServices
    {
        readonly UiThread _ui;
        static readonly HttpClient Http = new HttpClient();

        public ConsolePlatformServices(UiThread ui) { _ui = ui; }

        public string RuntimePlatform => Device.Android;
        public bool IsInvokeRequired => !_ui.IsCurrent;
        /// <summary>
        /// Always Light, whatever the host's setting, so AppThemeBinding always takes its Light
        /// values; the Android platform reports the device's dark or light theme.
        /// </summary>
        public OSAppTheme RequestedTheme => OSAppTheme.Light;

        public void BeginInvokeOnMainThread(Action action) => _ui.Enqueue(action);
        public Ticker CreateTicker() => new ConsoleTicker(_ui);
        public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
        public string GetHash(string input) => GetMD5Hash(input);

        public string GetMD5Hash(string input)
        {
            var sb = new StringBuilder();
            foreach (byte b in MD5.HashData(Encoding.UTF8.GetBytes(input))) sb.Append(b.ToString("x2"));
            return sb.ToString();
        }

        public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
        {
            switch (size)
            {
                case NamedSize.Micro: return 10;
                case NamedSize.Small: return 14;
                case NamedSize.Medium: return 17;
                case NamedSize.Large: return 22;
                case NamedSize.Body: return 16;
                case NamedSize.Caption: return 12;
                case NamedSize.Header: return 14;
                case NamedSize.Subtitle: return 16;
                case NamedSize.Title: return 24;
                default: return 14;
            }
        }

        public Color GetNamedColor(string name) => Color.Default;
        public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Http.GetStreamAsync(uri, cancellationToken);
        public IIsolatedStorageFile GetUserStoreForApplication() => new FolderStorage();
        /// <summary>
        /// Only prints the address; on Android the system opens the URI in another app.
        /// </summary>
        public void OpenUriAction(Uri uri) => Console.Error.WriteLine("[open uri] " + uri);

        public void StartTimer(TimeSpan interval, Func<bool> callback)
        {
            Timer timer = null;
            timer = new Timer(_ => _ui.Enqueue(() =>
            {
                if (callback()) timer.Change(interval, Timeout.InfiniteTimeSpan);
                else timer.Dispose();
            }), null, interval, Timeout.InfiniteTimeSpan);
        }

        /// <summary>
        /// Only sets the flag that ends the loop in Screen.Run; on Android the activity is
        /// finished.
        /// </summary>
        public void QuitApplication() => ConsolePlatform.QuitRequested = true;

        /// <summary>
        /// Every view measures as at most 100 by 20, lowered further by tighter constraints,
        /// whatever its content; the Android renderers measure the native view instead.
        /// </summary>
        public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint)
            => new SizeRequest(new Size(Math.Min(widthConstraint, 100), Math.Min(heightConstraint, 20)));
    }

    /// <summary>A phone-sized screen.</summary>
    sealed class ConsoleDeviceInfo : DeviceInfo
    {
        public override Size PixelScreenSize => new Size(1080, 1920);
        public override Size ScaledScreenSize => new Size(360, 640);
        public override double ScalingFactor => 3;
    }

    /// <summary>No frames are drawn here, so while the ticker runs each tick finishes every animation at once.</summary>
    sealed class ConsoleTicker : Ticker
    {
        readonly UiThread _ui;
        bool _on;
        int _posted;
        public ConsoleTicker(UiThread ui) { _ui = ui; }

        protected override void EnableTimer() { _on = true; Tick(); }
        protected override void DisableTimer() => _on = false;

        void Tick()
        {
            if (Interlocked.Exchange(ref _posted, 1) == 1) return;
            _ui.Enqueue(() =>
            {
                _posted = 0;
                if (!_on) return;
                SendFinish();
                if (_on) Tick();   // an animation started while finishing another one
            });
        }
    }

    /// <summary>The Device.Styles keys that XAML reaches with DynamicResource.</summary>
    sealed class SystemResources : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            var d = new ResourceDictionary();
            // Each style is empty, so text that uses these keys keeps its own font and colour;
            // Android fills them from the system's text appearances.
            foreach (var key in new[] { Device.Styles.TitleStyleKey, Device.Styles.SubtitleStyleKey, Device.Styles.BodyStyleKey,
                                        Device.Styles.CaptionStyleKey, Device.Styles.ListItemTextStyleKey, Device.Styles.ListItemDetailTextStyleKey })
                d[key] = new Style(typeof(Label));
            return d;
        }
    }

    /// <summary>The app's private storage, a folder under the user's local application data.</summary>
    sealed class FolderStorage : IIsolatedStorageFile
    {
        static readonly string Root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "FormsConsole");
        static string Full(string path) => Path.Combine(Root, path);

        public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
        public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
        public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
        public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => OpenFileAsync(path, mode, access, FileShare.Read);

        public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Full(path)));
            return Task.FromResult<Stream>(new FileStream(Full(path), mode, access, share));
        }
    }
}
