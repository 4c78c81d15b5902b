/*
 * Tray offer popup whose WaitingTime is settable and observable through INotifyPropertyChanged; it
 * reports closing and a speed-up request as events.
 */
using System;
using System.ComponentModel;

namespace Monetization.ViewModels
{
    public interface ITrayOfferPopupViewModel : INotifyPropertyChanged
    {
        event Action OfferClosed;
        event Action SpeedUp;

        TimeSpan WaitingTime { get; set; }
    }
}
