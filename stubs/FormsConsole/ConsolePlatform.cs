// Stands in for Forms.Init of the phone head and for the renderers' part in page life: it installs
// the platform services, Device.Info and the system resources, runs the one UI thread, shows pages
// (IsPlatformEnabled, SendAppearing/SendDisappearing as the shown page changes) and tells when the
// app is idle (UI queue quiet, no HttpClient request in flight, no async void handler still running).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace FormsConsole
{
    public static class ConsolePlatform
    {
        static readonly object InitLock = new object();
        static UiThread _ui;
        static List<Page> _shown = new List<Page>();
        static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>How long the UI queue must stay empty before the app counts as idle.</summary>
        public static TimeSpan QuietPeriod { get; set; } = TimeSpan.FromMilliseconds(100);
        /// <summary>Set when the app asked to quit (Application.Quit / QuitApplication).</summary>
        public static bool QuitRequested { get; internal set; }
        /// <summary>Exceptions that escaped work on the UI thread (on a phone the app would crash).</summary>
        public static IReadOnlyList<Exception> UnhandledExceptions { get { lock (Errors) return Errors.ToList(); } }

        public static bool IsUiThread => _ui != null && _ui.IsCurrent;

        /// <summary>Installs the platform; safe to call more than once.</summary>
        public static void Init()
        {
            lock (InitLock)
            {
                if (_ui != null) return;
                var ui = new UiThread();
                ui.Unhandled = e =>
                {
                    lock (Errors) Errors.Add(e);
                    Console.Error.WriteLine("[unhandled on UI thread] " + e);
                };
                ui.Drained = SyncShownPages;
                Device.PlatformServices = new ConsolePlatformServices(ui);
                Device.Info = new ConsoleDeviceInfo();
                Device.SetIdiom(TargetIdiom.Phone);
                DependencyService.RegisterSingleton<ISystemResourcesProvider>(new SystemResources());
                HttpWatch.Start();
                Dialogs.Subscribe();
                _ui = ui;
            }
        }

        static UiThread Ui => _ui ?? throw new InvalidOperationException("ConsolePlatform.Init() was not called");

        /// <summary>Runs <paramref name="action"/> on the UI thread and waits for it.</summary>
        public static void Invoke(Action action) => Ui.Send(_ => action(), null);

        /// <summary>Runs <paramref name="func"/> on the UI thread and returns its result.</summary>
        public static T Invoke<T>(Func<T> func)
        {
            T result = default;
            Ui.Send(_ => result = func(), null);
            return result;
        }

        /// <summary>Starts <paramref name="func"/> on the UI thread; the task ends when its task does.</summary>
        public static Task InvokeAsync(Func<Task> func)
        {
            if (Ui.IsCurrent) return func();
            var done = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
            Ui.Enqueue(async () =>
            {
                try { await func(); done.SetResult(true); }
                catch (Exception e) { done.SetException(e); }
            });
            return done.Task;
        }

        /// <summary>Waits until the app is idle; throws TimeoutException, naming what is still busy.</summary>
        public static async Task WaitIdleAsync(TimeSpan timeout)
        {
            var clock = Stopwatch.StartNew();
            long quiet = (long)QuietPeriod.TotalMilliseconds;
            while (true)
            {
                bool uiQuiet = Ui.IsQuiet(quiet, out int queued);
                int http = HttpWatch.InFlight;
                int handlers = Ui.AsyncVoidsRunning;
                bool alertSettled = Environment.TickCount64 - Volatile.Read(ref Dialogs.LastRaised) >= quiet;
                // An async void handler that awaits an open alert waits for the user: that is idle.
                if (uiQuiet && http == 0 && alertSettled && (handlers == 0 || Dialogs.Any)) return;
                if (clock.Elapsed >= timeout)
                    throw new TimeoutException($"not idle after {timeout.TotalSeconds:0.#}s: {queued} queued on the UI thread, {http} HTTP requests in flight, {handlers} async handlers running");
                await Task.Delay(10).ConfigureAwait(false);
            }
        }

        /// <summary>The shown pages from Application.MainPage (or the top modal page) down to the current page.</summary>
        internal static List<Page> ShownChain()
        {
            var chain = new List<Page>();
            var app = Application.Current;
            if (app?.MainPage == null) return chain;
            var modals = app.NavigationProxy?.ModalStack ?? Array.Empty<Page>();
            Page page = modals.Count > 0 ? modals[modals.Count - 1] : app.MainPage;
            while (page != null && !chain.Contains(page))
            {
                chain.Add(page);
                switch (page)
                {
                    case Shell shell:
                        if (shell.CurrentItem?.CurrentItem?.CurrentItem is IShellContentController content) content.GetOrCreateContent();
                        page = shell.CurrentPage;
                        break;
                    case NavigationPage nav: page = nav.CurrentPage; break;
                    case TabbedPage tabs: page = tabs.CurrentPage; break;
                    case CarouselPage carousel: page = carousel.CurrentPage; break;
                    case FlyoutPage flyout: page = flyout.Detail; break;
                    default: page = null; break;
                }
            }
            return chain;
        }

        /// <summary>What a renderer does when pages come and go: enable them, send Disappearing and Appearing.</summary>
        static void SyncShownPages()
        {
            var chain = ShownChain();
            for (int i = _shown.Count - 1; i >= 0; i--)
                if (!chain.Contains(_shown[i])) _shown[i].SendDisappearing();
            foreach (var page in chain)
            {
                if (!page.IsPlatformEnabled) page.IsPlatformEnabled = true;
                page.SendAppearing();
            }
            _shown = chain;
        }
    }
}
