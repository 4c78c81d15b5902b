/*
 * Declares a timer abstraction with start, stop, an enabled flag and the System.Timers Elapsed
 * event.
 */
using System.Timers;

namespace Monetization.Services
{
    public interface ITimerWrapper
    {
        event ElapsedEventHandler Elapsed;
        void Start();
        void Stop();
        bool IsEnabled { get; set; }
    }
}
