// Stands in for the phone's network activity indicator: counts HttpClient requests in flight through
// the runtime's "HttpHandlerDiagnosticListener" (HttpRequestOut Start/Stop), so idle can wait for them.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace FormsConsole
{
    sealed class HttpWatch : IObserver<DiagnosticListener>, IObserver<KeyValuePair<string, object>>
    {
        static int _inFlight;
        static IDisposable _subscription;
        public static int InFlight => Math.Max(0, Volatile.Read(ref _inFlight));

        public static void Start() => _subscription = DiagnosticListener.AllListeners.Subscribe(new HttpWatch());

        void IObserver<DiagnosticListener>.OnNext(DiagnosticListener listener)
        {
            if (listener.Name == "HttpHandlerDiagnosticListener") listener.Subscribe(this, (name, a, b) => true);
        }

        void IObserver<KeyValuePair<string, object>>.OnNext(KeyValuePair<string, object> e)
        {
            if (e.Key == "System.Net.Http.HttpRequestOut.Start") Interlocked.Increment(ref _inFlight);
            else if (e.Key == "System.Net.Http.HttpRequestOut.Stop") Interlocked.Decrement(ref _inFlight);
        }

        void IObserver<DiagnosticListener>.OnCompleted() { }
        void IObserver<DiagnosticListener>.OnError(Exception error) { }
        void IObserver<KeyValuePair<string, object>>.OnCompleted() { }
        void IObserver<KeyValuePair<string, object>>.OnError(Exception error) { }
    }
}
