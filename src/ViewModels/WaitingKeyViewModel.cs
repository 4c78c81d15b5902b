/*
 * Exposes the two waiting texts and a visibility flag. The texts are read from the text provider
 * on every access. The flag raises a change notice on every set, even when the value does not
 * change.
 */
using Monetization.Services.TextProviders;

namespace Monetization.ViewModels {
    /// <summary>
    /// Waiting panel shown while a bought key is fetched and activated.
    /// </summary>
    public class WaitingKeyViewModel : ViewModelBase, IWaitingKeyViewModel {
        private readonly IWaitingKeyTextProvider _textProvider;
        private bool _isVisible;

        public WaitingKeyViewModel(IWaitingKeyTextProvider textProvider) {
            _textProvider = textProvider;
        }

        public string TryingToActivateText => _textProvider.TryingToActivateText;
        public string KeyHasBeenSentText => _textProvider.KeyHasBeenSentText;

        public bool IsVisible {
            get { return _isVisible; }
            set {
                _isVisible = value;
                OnPropertyChanged();
            }
        }
    }
}
