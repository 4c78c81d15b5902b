/*
 * Backs a key-entry panel whose state is driven by assigning KeyValidationResult. The setter
 * rebuilds the Text and OK label, recomputes free-key visibility, re-raises notifications for
 * every derived flag and re-queries the accept commands. Key input is taken only while IsVisible
 * is true, and the commands just raise events for the owner. Visibility of the get-key link
 * combines the result flags, a constructor flag and a split-test check that picks the old or new
 * link design. Renewal results are shown like expired keys and can never be accepted here.
 */
using System;
using System.Windows.Input;
using Common.Commands;
using Common.Tools;
using Monetization.Services.TextProviders;
using SplitTesting;
using SplitTesting.Tests;

namespace Monetization.ViewModels
{
    public class EnterKeyViewModel : ViewModelBase, IEnterKeyViewModel
    {
        private readonly IKeyValidationTextProvider _keyValidationTextProvider;

        private bool _isVisible;
        private string _key;
        private string _text;
        private KeyValidationResult _keyValidationResult;
        /// <summary>
        /// Readonly and set only by the constructors that take it; it is read whenever free-key
        /// visibility is recomputed.
        /// </summary>
        private readonly bool _isReferralSystemEnabled;
        private bool _isEnterKeyFieldDisabled;
        private bool _getFreeKeyVisibility;

        private DelegateCommand _enterKeyCommand;
        private DelegateCommand _getKeyCommand;
        private DelegateCommand _acceptCommand;
        private DelegateCommand _reactivateKeyCommand;
        private DelegateCommand _getFreeKeyCommand;
        private string _okButtonText;

        /// <summary>
        /// Chains to the one-parameter constructor first, which already assigns KeyValidationResult
        /// and computes GetFreeKeyVisibility while this flag is still false; the new value takes
        /// effect from the next result assignment.
        /// </summary>
        public EnterKeyViewModel(IKeyValidationTextProvider keyValidationTextProvider, bool isReferralSystemEnabled) : this(keyValidationTextProvider)
        {
            _isReferralSystemEnabled = isReferralSystemEnabled;
        }

        public EnterKeyViewModel(IKeyValidationTextProvider keyValidationTextProvider)
        {
            _keyValidationTextProvider = keyValidationTextProvider;
            KeyValidationResult = new KeyValidationResult(false, false, string.Empty, false, false, false, false, null);
            EnterKeyOrEmail = keyValidationTextProvider.EnterKeyOrEmailText;
            UpdateText();
        }

        public bool AllowPressKey { get; set; } = true;

        /// <summary>
        /// Defaults to true; only the three-parameter constructor overrides it, after the chained
        /// constructors have run.
        /// </summary>
        private bool _isGetKeyLinkVisible = true;

        public EnterKeyViewModel(IKeyValidationTextProvider keyValidationTextProvider, bool isReferralSystemEnabled, bool isGetKeyLinkVisible) : this(keyValidationTextProvider, isReferralSystemEnabled)
        {
            _isGetKeyLinkVisible = isGetKeyLinkVisible;
        }

        public ICommand EnterKeyCommand => _enterKeyCommand 
            ?? (_enterKeyCommand = new DelegateCommand(EnterKeyCommandExecute, () => CanAcceptKey));
        public ICommand GetKeyCommand => _getKeyCommand 
             ?? (_getKeyCommand = new DelegateCommand(GetKeyCommandExecute));
        /// <summary>
        /// Shares its CanExecute with EnterKeyCommand but differs in payload: this one passes Key,
        /// while the other raises an EventHandler event with EventArgs.Empty.
        /// </summary>
        public ICommand AcceptCommand => _acceptCommand
            ?? (_acceptCommand = new DelegateCommand(() => OnAcceptButtonClicked?.Invoke(Key), () => CanAcceptKey));
        public ICommand ReactivateKeyCommand => _reactivateKeyCommand 
            ?? (_reactivateKeyCommand = new DelegateCommand(ReactivateKeyCommandExecute));
        public ICommand GetFreeKeyCommand => _getFreeKeyCommand 
            ?? (_getFreeKeyCommand = new DelegateCommand(GetFreeKeyCommandExecute));

        public event Action<string> OnAcceptButtonClicked;
        public event EventHandler OnEnterKeyButtonClicked;
        public event EventHandler OnGetKeyLinkClicked;
        public event EventHandler OnReactivateKeyClicked;
        public event EventHandler OnGetFreeKeyClicked;
        public string EnterKeyOrEmail { get; }

        public bool IsVisible
        {
            get => _isVisible;
            set
            {
                _isVisible = value;
                OnPropertyChanged();
            }

        }

        public string Key
        {
            get => _key;
            set
            {
                // While the panel is hidden, assignments are dropped and Key keeps its old value.
                // When it is visible, spaces are stripped, so "AB CD" is stored as "ABCD", and a
                // null value throws.
                if (_isVisible)
                {
                    _key = value.Replace(" ", string.Empty);
                    OnPropertyChanged();
                }
            }
        }

        public string Text
        {
            get => _text;
            set
            {
                _text = value;
                OnPropertyChanged();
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

        public KeyValidationResult KeyValidationResult
        {
            get => _keyValidationResult;
            set
            {
                // Free-key visibility is recomputed here so it tracks each new result; the get-key
                // link notifications also cover the two design variants derived from it.
                _keyValidationResult = value;
                UpdateText();
                UpdateGetFreeKeyVisibility();
                OnPropertyChanged(nameof(IsCrossVisible));
                OnPropertyChanged(nameof(IsCheckmarkVisible));
                OnPropertyChanged(nameof(KeyValidationResult));
                OnPropertyChanged(nameof(IsGetKeyLinkVisible));
                OnPropertyChanged(nameof(IsOldDesignGetKeyLinkVisible));
                OnPropertyChanged(nameof(IsNewDesignGetKeyLinkVisible));
                OnPropertyChanged(nameof(IsReactivationLinkLinkVisible));
                OnPropertyChanged(nameof(IsRenewalKeyOfferVisible));

                _acceptCommand?.RaiseCanExecuteChanged();
                _enterKeyCommand?.RaiseCanExecuteChanged();
            }
        }

        private bool IsKeyValidAndShouldntBeRenewal => KeyValidationResult.IsKeyValid && !KeyValidationResult.ShoulBeRenewal;

        public bool IsRenewalKeyOfferVisible => false;

        public bool IsGetKeyLinkVisible
        {
            get
            {
                // The link needs two conditions: either the key is not a valid, non-renewal key or
                // it is activated on another PC, and it is not blacklisted unless also expired.
                // For example, a valid non-renewal key not activated elsewhere gives false, while
                // an invalid, non-blacklisted key gives the constructor flag.
                if ((!IsKeyValidAndShouldntBeRenewal || KeyValidationResult.IsKeyActivatedOnOtherPc) &&
                    (!KeyValidationResult.IsKeyBlackListed || KeyValidationResult.IsKeyExpired))
                {
                    return _isGetKeyLinkVisible;
                }

                return false;
            }
        }

        /// <summary>
        /// Exactly one of the two design flags is true whenever IsGetKeyLinkVisible is, split by
        /// IsBuyTheKeyButtonAvailable.
        /// </summary>
        public bool IsOldDesignGetKeyLinkVisible => IsGetKeyLinkVisible && !IsBuyTheKeyButtonAvailable;

        public bool IsNewDesignGetKeyLinkVisible => IsGetKeyLinkVisible && IsBuyTheKeyButtonAvailable;

        /// <summary>
        /// Evaluated from the split-test registry on each read; no change notification is raised
        /// for this property alone.
        /// </summary>
        public bool IsBuyTheKeyButtonAvailable => SplitTests.Get<StayOpenThreePriceOfferV2SplitTest>()
                                                       .AddedAndRolledWith(StayOpenThreePriceOfferV2SplitTest.Groups.Enabled);

        public bool IsReactivationLinkLinkVisible => KeyValidationResult.CanReactivate && IsKeyValidAndShouldntBeRenewal;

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
        /// Combines the result's own CanAcceptKey with the valid-and-not-renewal check, so a
        /// renewal result can never be accepted; IsCheckmarkVisible mirrors this value.
        /// </summary>
        public bool CanAcceptKey => KeyValidationResult.CanAcceptKey && IsKeyValidAndShouldntBeRenewal;

        public bool IsCheckmarkVisible => CanAcceptKey;

        public bool IsCrossVisible
        {
            get
            {
                // A non-empty renewal key fails the first test and shows the cross, and activation
                // on this PC is not checked. For example, an empty key with none of the three
                // flags set returns false.
                if (IsKeyValidAndShouldntBeRenewal || string.IsNullOrEmpty(Key))
                {
                    if (!KeyValidationResult.IsMail && 
                        !KeyValidationResult.IsKeyBlackListed && 
                        !KeyValidationResult.IsKeyActivatedOnOtherPc)
                    {
                        return false;
                    }
                }

                return true;
            }
        }

        public bool GetFreeKeyVisibility
        {
            get => _getFreeKeyVisibility;
            set
            {
                // Skips the notification when the value is unchanged, since
                // UpdateGetFreeKeyVisibility reassigns it on every result.
                if (_getFreeKeyVisibility == value)
                {
                    return;
                }

                _getFreeKeyVisibility = value;
                OnPropertyChanged();
            }
        }

        private void EnterKeyCommandExecute()
        {
            OnEnterKeyButtonClicked?.Invoke(this, EventArgs.Empty);
        }

        private void GetKeyCommandExecute()
        {
            OnGetKeyLinkClicked?.Invoke(this, EventArgs.Empty);
        }

        private void ReactivateKeyCommandExecute()
        {
            OnReactivateKeyClicked?.Invoke(this, EventArgs.Empty);
        }

        private void GetFreeKeyCommandExecute()
        {
            OnGetFreeKeyClicked?.Invoke(this, EventArgs.Empty);
        }

        private void UpdateText()
        {
            // The OK label is the same for every result in this panel.
            OkButtonText = _keyValidationTextProvider.OkButtonText;

            if (string.IsNullOrEmpty(Key))
            {
                Text = _keyValidationTextProvider.KeyInstructionsText;
                return;
            }
            if (KeyValidationResult.IsMail)
            {
                Text = _keyValidationTextProvider.KeyInstructionsText;
                return;
            }
            // Renewal results share the expired text, and there is no separate branch for
            // activation on this PC.
            if (KeyValidationResult.IsKeyExpired || 
                KeyValidationResult.ShoulBeRenewal)
            {
                Text = _keyValidationTextProvider.KeyHasExpiredText;
                return;
            }
            if (KeyValidationResult.IsKeyBlackListed)
            {
                Text = _keyValidationTextProvider.IllegalKeyText;
                return;
            }
            if (KeyValidationResult.IsKeyActivatedOnOtherPc)
            {
                Text = _keyValidationTextProvider.HasAlreadyBeenActivatedText;
                return;
            }
            // Falls back on the valid-and-not-renewal check, although renewal results have already
            // returned above.
            Text = IsKeyValidAndShouldntBeRenewal
                       ? _keyValidationTextProvider.ThankYouText
                       : _keyValidationTextProvider.UnsuccessfulCaseHandlingInstructionsText;
        }

        private void UpdateGetFreeKeyVisibility()
       {
           // This is the exact opposite of the blacklist part of IsGetKeyLinkVisible. So a
           // blacklisted, non-expired key hides the get-key link, and it shows the free-key option
           // only when the referral system is enabled.
           GetFreeKeyVisibility = KeyValidationResult.IsKeyBlackListed && !KeyValidationResult.IsKeyExpired && _isReferralSystemEnabled;
       }
    }
}
