/*
 * Backs a popup about paid functionality. Text and thumbnail providers supply its content, and
 * StartupLocation chooses default or custom placement. Three commands show the offer, continue or
 * close, with matching events only for continue and close.
 */
using System;
using System.Windows.Input;
using Monetization.Services;

namespace Monetization.ViewModels
{
    public interface IPaidFunctionalityAttentionPopupViewModel
    {
        IPaidFunctionalityAttentionPopupTextProvider TextProvider { get; }
        IPaidFunctionalityAttentionPopupThumbnailProvider ThumbnailProvider { get; }
        PaidFunctionalityAttentionPopupStartupLocation StartupLocation { get; }
        event Action ContinueButtonClicked;
        event Action CloseButtonClicked;
        ICommand ShowOfferCommand { get; }
        ICommand ContinueCommand { get; }
        ICommand CloseCommand { get; }
    }
}
