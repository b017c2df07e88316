// The host's main loop: one thread runs everything the app posts, under a SynchronizationContext that counts
// async void operations and, with the HTTP requests in flight, tells when the app is idle.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace AndroidHost
{
    public class MainLoop : SynchronizationContext
    {
        private static int _requestsInFlight;
        private readonly BlockingCollection<Action> _queue = new BlockingCollection<Action>();
        private int _pending;
        private int _operations;

        static MainLoop()
        {
            DiagnosticListener.AllListeners.Subscribe(new Observer<DiagnosticListener>(listener =>
            {
                if (listener.Name == "HttpHandlerDiagnosticListener")
                {
                    listener.Subscribe(new Observer<KeyValuePair<string, object>>(e =>
                    {
                        if (e.Key == "System.Net.Http.HttpRequestOut.Start")
                        {
                            Interlocked.Increment(ref _requestsInFlight);
                        }
                        else if (e.Key == "System.Net.Http.HttpRequestOut.Stop")
                        {
                            Interlocked.Decrement(ref _requestsInFlight);
                        }
                    }));
                }
            }));
        }

        public MainLoop()
        {
            new Thread(Run) { IsBackground = true, Name = "main" }.Start();
        }

        private bool Idle
        {
            get { return _pending == 0 && _operations == 0 && _requestsInFlight == 0; }
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            Interlocked.Increment(ref _pending);
            _queue.Add(() => d(state));
        }

        public override void OperationStarted()
        {
            Interlocked.Increment(ref _operations);
        }

        public override void OperationCompleted()
        {
            Interlocked.Decrement(ref _operations);
        }

        /// <summary>
        /// Runs the action on the main loop and returns once the app is idle again (at most 30 s).
        /// </summary>
        public void RunUntilIdle(Action action)
        {
            Post(state => action(), null);
            var deadline = DateTime.UtcNow.AddSeconds(30);
            var quiet = 0;
            while (quiet < 3 && DateTime.UtcNow < deadline)
            {
                Thread.Sleep(10);
                quiet = Idle ? quiet + 1 : 0;
            }
        }

        private void Run()
        {
            SetSynchronizationContext(this);
            foreach (var action in _queue.GetConsumingEnumerable())
            {
                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    // On Android an exception on the main thread ends the app, but here it is
                    // printed and the loop goes on with the next action.
                    Console.Error.WriteLine("E/AndroidRuntime: " + exception);
                }
                finally
                {
                    Interlocked.Decrement(ref _pending);
                }
            }
        }

        private class Observer<T> : IObserver<T>
        {
            private readonly Action<T> _onNext;

            public Observer(Action<T> onNext)
            {
                _onNext = onNext;
            }

            public void OnNext(T value)
            {
                _onNext(value);
            }

            public void OnError(Exception error)
            {
            }

            public void OnCompleted()
            {
            }
        }
    }
}
