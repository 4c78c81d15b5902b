/*
 * Popup view model that exposes a text provider and two commands, each of which only raises
 * AcceptOfferPressed or ClosePressed for the owner to handle. Each read of GetPackCommand or
 * CloseCommand builds a new DelegateCommand.
 */
using System;
using System.Windows.Input;
using Common.Commands;
using Monetization.Services.TextProviders;

namespace Monetization.ViewModels
{
    public class AudioDurationConstraintPopupViewModel : ViewModelBase, IBarrierViewModel
    {
        public IAudioDurationConstraintTextProvider TextProvider { get; set; }

        public event Action AcceptOfferPressed;
        public event Action ClosePressed;

        public AudioDurationConstraintPopupViewModel(IAudioDurationConstraintTextProvider textProvider)
        {
            TextProvider = textProvider;
        }

        public ICommand GetPackCommand => new DelegateCommand(() => AcceptOfferPressed?.Invoke());
        public ICommand CloseCommand => new DelegateCommand(() => ClosePressed?.Invoke());
    }
}
