// Stands in for the phone's main (UI) thread and its message loop: one dedicated thread that runs
// posted work in order, with a SynchronizationContext installed so that await continuations come
// back to it. It also counts the async void methods started on it (OperationStarted/Completed).
using System;
using System.Collections.Generic;
using System.Threading;

namespace FormsConsole
{
    sealed class UiThread : SynchronizationContext
    {
        readonly Queue<Action> _queue = new Queue<Action>();
        readonly object _lock = new object();
        readonly Thread _thread;
        bool _running;
        long _lastActivity = Environment.TickCount64;
        int _asyncVoids;

        /// <summary>Runs on the UI thread each time the queue has just become empty.</summary>
        public Action Drained;
        /// <summary>Gets exceptions that escaped posted work (an async void handler's throw lands here).</summary>
        public Action<Exception> Unhandled;

        public UiThread()
        {
            _thread = new Thread(Loop) { IsBackground = true, Name = "UI thread" };
            _thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == _thread;
        public int AsyncVoidsRunning => Volatile.Read(ref _asyncVoids);

        public void Enqueue(Action action)
        {
            lock (_lock)
            {
                _queue.Enqueue(action);
                _lastActivity = Environment.TickCount64;
                Monitor.Pulse(_lock);
            }
        }

        /// <summary>True when nothing is queued or running and nothing ran for <paramref name="quietMs"/>.</summary>
        public bool IsQuiet(long quietMs, out int queued)
        {
            lock (_lock)
            {
                queued = _queue.Count + (_running ? 1 : 0);
                return queued == 0 && Environment.TickCount64 - _lastActivity >= quietMs;
            }
        }

        public override void Post(SendOrPostCallback d, object state) => Enqueue(() => d(state));

        public override void Send(SendOrPostCallback d, object state)
        {
            if (IsCurrent) { d(state); return; }
            using (var done = new ManualResetEventSlim())
            {
                Exception error = null;
                Enqueue(() => { try { d(state); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
                if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
            }
        }

        public override SynchronizationContext CreateCopy() => this;
        public override void OperationStarted() => Interlocked.Increment(ref _asyncVoids);
        public override void OperationCompleted() => Interlocked.Decrement(ref _asyncVoids);

        void Loop()
        {
            SetSynchronizationContext(this);
            while (true)
            {
                Action action;
                lock (_lock)
                {
                    while (_queue.Count == 0) Monitor.Wait(_lock);
                    action = _queue.Dequeue();
                    _running = true;
                }
                Run(action);
                bool empty;
                lock (_lock) empty = _queue.Count == 0;
                if (empty && Drained != null) Run(Drained);
                lock (_lock)
                {
                    _running = false;
                    _lastActivity = Environment.TickCount64;
                }
                if (Current != this) SetSynchronizationContext(this);
            }
        }

        void Run(Action action)
        {
            try { action(); }
            catch (Exception e) { Unhandled?.Invoke(e); }
        }
    }
}
