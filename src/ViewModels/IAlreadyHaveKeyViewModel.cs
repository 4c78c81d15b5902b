/*
 * Declares the bindable contract for a dialog where the user types a key they already have: the
 * view binds Key, Text, KeyValidationResult and the read-only checkmark and cross flags, and
 * renders a renewal offer split into two titled blocks of lines, features and line fragments.
 * Presses arrive through the four commands, and the view model reports them outward through
 * events, three of which carry a string while OnGetDravoto2025Clicked and OnCancel carry nothing.
 */
using System;
using System.ComponentModel;
using System.Windows.Input;
using Common.Tools;
using Common.ViewModels;

namespace Monetization.ViewModels
{
    public interface IAlreadyHaveKeyViewModel : IViewModelBase, INotifyPropertyChanged
    {
        // bindable
        string Key { get; set; }
        string Text { get; set; }
        string OkButtonText { get; }
		bool IsEnterKeyFieldDisabled { get; set; }

        /// <summary>
        /// Unlike the checkmark and cross flags, the validation result is settable, so code outside
        /// the view can push a new result in.
        /// </summary>
        KeyValidationResult KeyValidationResult { get; set; }

        bool IsRenewalKeyOfferVisible { get; }
        string RenewalKeyOfferBlock1Title { get; }
        string RenewalKeyOfferBlock1Line1 { get; }
        string RenewalKeyOfferBlock1Line2 { get; }
        string RenewalKeyOfferBlock2Title { get; }
        string RenewalKeyOfferBlock2Line1 { get; }
        string RenewalKeyOfferBlock2Line2 { get; }
        string RenewalKeyOfferBlock2Feature1 { get; }
        string RenewalKeyOfferBlock2Feature2 { get; }
        string RenewalKeyOfferBlock2Feature3 { get; }
        string RenewalKeyOfferBlock2Line3 { get; }
        string RenewalKeyOfferBlock2Line4Part1 { get; }
        string RenewalKeyOfferBlock2Line4Part2 { get; }
        string RenewalKeyOfferBlock2Line4Part3 { get; }

        bool IsCheckmarkVisible { get; }
        bool IsCrossVisible { get; }
        ICommand EnterKeyCommand { get; }
        ICommand AcceptCommand { get; }
        ICommand CloseCommand { get; }
		ICommand ReactivateKeyCommand { get; }

        event Action<string> OnAcceptButtonClicked;
        event Action<string> OnKeyPropertyChanged;
		event Action<string> OnReactivateLinkClicked;

        event Action OnGetDravoto2025Clicked;
        event Action OnCancel;
    }
}
