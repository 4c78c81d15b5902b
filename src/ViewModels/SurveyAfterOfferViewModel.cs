using System;
using System.Windows.Input;
using Common.Commands;
using Monetization.Services.TextProviders;

namespace Monetization.ViewModels {
    /// <summary>
    /// Survey panel shown after the offer is closed; OK finishes it.
    /// </summary>
    public class SurveyAfterOfferViewModel : ViewModelBase, ISurveyAfterOfferViewModel {
        private bool _isVisible;

        public SurveyAfterOfferViewModel(ISurveyAfterOfferTextProvider textProvider) {
            TextProvider = textProvider;
            OkCommand = new DelegateCommand(() => OkSurveyClicked?.Invoke());
        }

        public event Action OkSurveyClicked;

        /// <summary>
        /// The title and the five answer variants.
        /// </summary>
        public ISurveyAfterOfferTextProvider TextProvider { get; }

        public ICommand OkCommand { get; }

        public bool IsVisible {
            get { return _isVisible; }
            set {
                _isVisible = value;
                OnPropertyChanged();
            }
        }
    }
}
