/*
 * Wraps a System.Timers.Timer behind ITimerWrapper. Start, Stop, the enabled state and Elapsed are
 * forwarded, so callers depend on the interface instead of the concrete timer.
 */
using System.Timers;

namespace Monetization.Services
{
    public class TimerWrapper : ITimerWrapper
    {
        private readonly Timer _wrappedTimer;

        public TimerWrapper(Timer wrappedTimer)
        {
            _wrappedTimer = wrappedTimer;
            // Each tick is raised again with the original sender and arguments. Subscribers run on
            // the thread that raised it, which for System.Timers.Timer is a thread-pool thread
            // unless a SynchronizingObject is set.
            _wrappedTimer.Elapsed += delegate(object s, ElapsedEventArgs e)
                { Elapsed?.Invoke(s, e); };
        }

        public event ElapsedEventHandler Elapsed;

        public void Start()
        {
            _wrappedTimer.Start();
        }

        public void Stop()
        {
            _wrappedTimer.Stop();
        }

        public bool IsEnabled
        {
            get => _wrappedTimer.Enabled;
            set => _wrappedTimer.Enabled = value;
        }
    }
}
