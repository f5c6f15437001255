// Stands in for the phone's UI thread: a queue of work, pumped by the thread that runs it, that also counts pending async-void work.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Phone
{
    sealed class UiThread : SynchronizationContext
    {
        static readonly TimeSpan _patience = TimeSpan.FromSeconds(30);

        readonly Queue<Action> _queue = new Queue<Action>();
        int _operations;

        public Thread Thread { get; private set; }

        public override void Post(SendOrPostCallback d, object state)
        {
            lock (_queue)
            {
                _queue.Enqueue(() => d(state));
                Monitor.PulseAll(_queue);
            }
        }

        public override void OperationStarted()
        {
            lock (_queue)
            {
                _operations++;
            }
        }

        public override void OperationCompleted()
        {
            lock (_queue)
            {
                _operations--;
                Monitor.PulseAll(_queue);
            }
        }

        // Runs queued work on the calling thread until the queue is empty and no async-void work is pending;
        // afterEach runs after every item and once more whenever the queue runs dry.
        public void Pump(Action afterEach)
        {
            SynchronizationContext previous = Current;
            SetSynchronizationContext(this);
            Thread = Thread.CurrentThread;
            try
            {
                while (true)
                {
                    Action work = Take();
                    if (work == null)
                    {
                        afterEach();
                        work = Take();
                        if (work == null)
                            break;
                    }
                    work();
                    afterEach();
                }
            }
            finally
            {
                SetSynchronizationContext(previous);
            }
        }

        Action Take()
        {
            lock (_queue)
            {
                while (_queue.Count == 0)
                {
                    if (_operations == 0)
                        return null;
                    if (!Monitor.Wait(_queue, _patience))
                        throw new TimeoutException("The phone's UI thread waited " + _patience.TotalSeconds + " s for " + _operations + " pending async operation(s).");
                }
                return _queue.Dequeue();
            }
        }
    }
}
