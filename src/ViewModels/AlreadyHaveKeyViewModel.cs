/*
 * Backs a dialog where the user types a key or an email. The owner assigns each
 * KeyValidationResult, and its setter does three things: it recomputes the status Text and the OK
 * button label, it re-raises change notifications for the cross, checkmark, reactivation link and
 * renewal offer, and it re-queries both accept commands. Edits to Key are stripped of spaces and
 * forwarded through OnKeyPropertyChanged, but they do not refresh the text or icons themselves.
 * The commands only raise events, and accepting switches to OnGetDravoto2025Clicked when the
 * result asks for renewal. _keyAccepted links accept and close, so closing after a normal accept
 * raises no OnCancel.
 */
using System;
using System.Windows.Input;
using Common.Commands;
using Common.Tools;
using Common.ViewModels;
using Monetization.Services.TextProviders;
using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.ViewModels
{
    public class AlreadyHaveKeyViewModel : ViewModelBase, IAlreadyHaveKeyViewModel
    {
        private readonly IAlreadyHaveKeyTextProvider _textProvider;
        
        private string _key;
        private string _text;
        private string _okButtonText;
        /// <summary>
        /// Never null after construction, because the constructor assigns a starting result before
        /// anything reads it, and the derived properties dereference it without checks.
        /// </summary>
        private KeyValidationResult _keyValidationResult;
        private bool _isEnterKeyFieldDisabled;
        /// <summary>
        /// Set by a normal accept and cleared by the next close; while it is set, closing does not
        /// raise OnCancel.
        /// </summary>
        private bool _keyAccepted;

        /// <summary>
        /// Commands are built lazily on the first read of their property, so these fields stay null
        /// until then; the KeyValidationResult setter uses ?. for that reason.
        /// </summary>
        private DelegateCommand _enterKeyCommand;
        private DelegateCommand _acceptCommand;
        private DelegateCommand _reactivateKeyCommand;
        private DelegateCommand _closeCommand;

        public AlreadyHaveKeyViewModel(IAlreadyHaveKeyTextProvider textProvider)
        {
            _textProvider = textProvider;
            Title = textProvider.Title;
            EnterKeyOrEmail = textProvider.EnterKeyOrEmailText;
            
            // A starting result must exist before UpdateTexts and the visibility properties read
            // its flags; with Key still null, Text comes out as the key-instruction text.
            KeyValidationResult = new KeyValidationResult(false, false, string.Empty, false, false, false, false, null);
            UpdateTexts();
        }

        public event Action<string> OnAcceptButtonClicked;
        public event Action OnGetDravoto2025Clicked;
        public event Action<string> OnReactivateLinkClicked;
        public event Action<string> OnKeyPropertyChanged;
        public event Action OnCancel;

        public string EnterKeyOrEmail { get; }

        public string Key
        {
            get => _key;
            set
            {
                // Spaces are removed before storing, so "AB CD EF" is kept and forwarded as
                // "ABCDEF"; a null value throws here. Text and icons are not refreshed until a new
                // KeyValidationResult is assigned.
                _key = value.Replace(" ", string.Empty);
                OnPropertyChanged();
                OnKeyPropertyChanged?.Invoke(Key);
            }
        }

        public string Title { get; }

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                OnPropertyChanged();
            }
        }

        public KeyValidationResult KeyValidationResult
        {
            get => _keyValidationResult;
            set
            {
                _keyValidationResult = value;
                // UpdateTexts also sets OkButtonText, so the button label switches as soon as the
                // renewal flag changes.
                UpdateTexts();
                OnPropertyChanged(nameof(IsCrossVisible));
                OnPropertyChanged(nameof(IsCheckmarkVisible));
                OnPropertyChanged(nameof(KeyValidationResult));
                OnPropertyChanged(nameof(IsReactivationLinkLinkVisible));
                OnPropertyChanged(nameof(IsRenewalKeyOfferVisible));

                // CanExecute of both accept commands depends on the result, so the buttons are
                // re-queried here; either field may still be null if its property was never read.
                _acceptCommand?.RaiseCanExecuteChanged();
                _enterKeyCommand?.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// All three get-key link flags are fixed at false in this dialog.
        /// </summary>
        public bool IsGetKeyLinkVisible => false;

        public bool IsOldDesignGetKeyLinkVisible => false;

        public bool IsNewDesignGetKeyLinkVisible => false;

        /// <summary>
        /// Shown only for a valid key that the result marks as reactivatable and that is not
        /// flagged for renewal.
        /// </summary>
        public bool IsReactivationLinkLinkVisible => KeyValidationResult.CanReactivate && IsKeyValidAndShouldntBeRenewal;

        public bool IsRenewalKeyOfferVisible => KeyValidationResult.ShoulBeRenewal;
        
        public string RenewalKeyOfferBlock1Title => _textProvider.RenewalKeyOfferBlock1Title;
        public string RenewalKeyOfferBlock1Line1 => _textProvider.RenewalKeyOfferBlock1Line1;
        public string RenewalKeyOfferBlock1Line2 => _textProvider.RenewalKeyOfferBlock1Line2;
        
        public string RenewalKeyOfferBlock2Title => _textProvider.RenewalKeyOfferBlock2Title;
        public string RenewalKeyOfferBlock2Line1 => _textProvider.RenewalKeyOfferBlock2Line1;
        public string RenewalKeyOfferBlock2Line2 => _textProvider.RenewalKeyOfferBlock2Line2;

        public string RenewalKeyOfferBlock2Feature1 => _textProvider.RenewalKeyOfferBlock2Feature1;
        public string RenewalKeyOfferBlock2Feature2 => _textProvider.RenewalKeyOfferBlock2Feature2;
        public string RenewalKeyOfferBlock2Feature3 => _textProvider.RenewalKeyOfferBlock2Feature3;
        public string RenewalKeyOfferBlock2Feature4 => _textProvider.RenewalKeyOfferBlock2Feature4;

        public string RenewalKeyOfferBlock2Line3 => _textProvider.RenewalKeyOfferBlock2Line3;
        public string RenewalKeyOfferBlock2Line4Part1 => _textProvider.RenewalKeyOfferBlock2Line4Part1;
        public string RenewalKeyOfferBlock2Line4Part2 => _textProvider.RenewalKeyOfferBlock2Line4Part2;
        public string RenewalKeyOfferBlock2Line4Part3 => _textProvider.RenewalKeyOfferBlock2Line4Part3;

        public bool IsEnterKeyFieldDisabled
        {
            get => _isEnterKeyFieldDisabled;
            set
            {
                _isEnterKeyFieldDisabled = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Both commands run ExecuteAcceptCommand, but EnterKeyCommand is disabled for a renewal
        /// result unless CanAcceptKey also holds, while AcceptCommand stays enabled for it.
        /// </summary>
        public ICommand EnterKeyCommand => _enterKeyCommand 
            ?? (_enterKeyCommand = new DelegateCommand(ExecuteAcceptCommand, () => CanAcceptKey));
        public ICommand AcceptCommand => _acceptCommand 
            ?? (_acceptCommand = new DelegateCommand(ExecuteAcceptCommand, () => CanAcceptKey || KeyValidationResult.ShoulBeRenewal));
        public ICommand ReactivateKeyCommand => _reactivateKeyCommand 
            ?? (_reactivateKeyCommand = new DelegateCommand(ExecuteReactivateKeyCommand));
        public ICommand CloseCommand => _closeCommand 
            ?? (_closeCommand = new DelegateCommand(ExecuteCloseCommand));

        /// <summary>
        /// True only for a valid key that is not an email and is neither blacklisted nor activated
        /// on this or another PC; expiry and renewal are not checked here.
        /// </summary>
        public bool CanAcceptKey => 
            KeyValidationResult.IsKeyValid && 
            !KeyValidationResult.IsMail && 
            !KeyValidationResult.IsKeyBlackListed && 
            !KeyValidationResult.IsKeyActivatedOnOtherPc && 
            !KeyValidationResult.IsKeyActivatedOnThisPc;

        /// <summary>
        /// A renewal result hides the checkmark even when CanAcceptKey is true.
        /// </summary>
        public bool IsCheckmarkVisible => CanAcceptKey && !KeyValidationResult.ShoulBeRenewal;

        public bool IsCrossVisible
        {
            get
            {
                // Returns ShoulBeRenewal only when the key is valid or empty and none of the mail,
                // blacklist or activation flags are set; every other case shows the cross. For
                // example, a non-empty invalid key gives true, and so does a valid key already
                // activated on this PC.
                if (KeyValidationResult.IsKeyValid || string.IsNullOrEmpty(Key))
                {
                    if (!KeyValidationResult.IsMail && 
                        !KeyValidationResult.IsKeyBlackListed &&
                        !KeyValidationResult.IsKeyActivatedOnOtherPc &&
                        !KeyValidationResult.IsKeyActivatedOnThisPc)
                    {
                        return KeyValidationResult.ShoulBeRenewal;
                    }
                }

                return true;
            }
        }

        public string OkButtonText
        {
            get => _okButtonText;
            set
            {
                _okButtonText = value;
                OnPropertyChanged();
            }
        }

        private bool IsKeyValidAndShouldntBeRenewal => KeyValidationResult.IsKeyValid && !KeyValidationResult.ShoulBeRenewal;

        private void UpdateTexts()
        {
            // A renewal result relabels the OK button with GetDravoto2025ButtonText.
            OkButtonText = KeyValidationResult.ShoulBeRenewal
                ? _textProvider.GetDravoto2025ButtonText
                : _textProvider.OkButtonText;
            // Branch order sets priority. An empty key and email input show instructions first,
            // then expiry wins over blacklist, which wins over activation on another PC, then on
            // this PC. So a key that is both expired and blacklisted shows KeyHasExpiredText.
            if (string.IsNullOrEmpty(Key))
            {
                Text = _textProvider.KeyInstructionsText;
                return;
            }
            if (KeyValidationResult.IsMail)
            {
                Text = _textProvider.KeyInstructionsText;
                return;
            }
            if (KeyValidationResult.IsKeyExpired)
            {
                Text = _textProvider.KeyHasExpiredText;
                return;
            }
            if (KeyValidationResult.IsKeyBlackListed)
            {
                Text = _textProvider.IllegalKeyText;
                return;
            }
            if (KeyValidationResult.IsKeyActivatedOnOtherPc)
            {
                Text = _textProvider.HasAlreadyBeenActivatedText;
                return;
            }
            if (KeyValidationResult.IsKeyActivatedOnThisPc)
            {
                Text = _textProvider.HasAlreadyInstalledOnCurrentPcText;
                return;
            }
            // Reached only when no flag above is set, so validity alone chooses between the thanks
            // text and the unsuccessful-case instructions.
            Text = KeyValidationResult.IsKeyValid
                ? _textProvider.ThankYouText
                : _textProvider.UnsuccessfulCaseHandlingInstructionsText;
        }

        /// <summary>
        /// The renewal case raises OnGetDravoto2025Clicked instead of accepting, and leaves
        /// _keyAccepted unset.
        /// </summary>
        private void ExecuteAcceptCommand()
        {
            if (KeyValidationResult.ShoulBeRenewal)
            {
                OnGetDravoto2025Clicked?.Invoke();
                return;
            }

            _keyAccepted = true;
            OnAcceptButtonClicked?.Invoke(Key);
        }

        /// <summary>
        /// Passes the current, space-stripped Key; IsReactivationLinkLinkVisible is not checked
        /// here.
        /// </summary>
        private void ExecuteReactivateKeyCommand()
        {
            OnReactivateLinkClicked?.Invoke(Key);
        }

        private void ExecuteCloseCommand()
        {
            if (!_keyAccepted)
            {
                OnCancel?.Invoke();
            }

            // Reset so that, if the dialog is reused, a close without a new accept raises OnCancel
            // again.
            _keyAccepted = false;
        }
    }
}
