/*
 * Defines the key-entry panel that the state view models hold and switch to. Because it extends
 * IViewModelWithVisibility, a parent can hide or show it. It exposes the bindable key, text and
 * validation state, plus commands for entering, reactivating, getting a free key or getting a key.
 * Presses surface as events: only OnAcceptButtonClicked carries a string, and the rest are
 * EventHandler events.
 */
using System;
using System.Windows.Input;
using Common.Tools;
using Common.ViewModels;

namespace Monetization.ViewModels
{
    public interface IEnterKeyViewModel : IViewModelWithVisibility
    {
        // bindable
        string Key { get; set; }
        string Text { get; set; }
        string OkButtonText { get; }
		bool IsEnterKeyFieldDisabled { get; set; }
        KeyValidationResult KeyValidationResult { get; set; }

        bool IsCheckmarkVisible { get; }
        bool IsCrossVisible { get; }
        bool IsRenewalKeyOfferVisible { get; }
        
        ICommand EnterKeyCommand { get; }
		ICommand ReactivateKeyCommand { get; }
        ICommand GetFreeKeyCommand { get; }
        ICommand GetKeyCommand { get; }
        /// <summary>
        /// AllowPressKey is settable, unlike the get-only visibility flags beside it, so callers
        /// can toggle it.
        /// </summary>
        bool AllowPressKey { get; set; }

        event Action<string> OnAcceptButtonClicked;
        /// <summary>
        /// after button 'EnterKey' was pressed
        /// </summary>
        event EventHandler OnEnterKeyButtonClicked;
		event EventHandler OnGetKeyLinkClicked;
		event EventHandler OnReactivateKeyClicked;
		event EventHandler OnGetFreeKeyClicked;
    }
}
