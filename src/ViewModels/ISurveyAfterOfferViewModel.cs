/*
 * A hideable survey panel that reports its OK press through OkSurveyClicked.
 */
using System;
using Common.ViewModels;

namespace Monetization.ViewModels
{
    public interface ISurveyAfterOfferViewModel : IViewModelWithVisibility
    {
        event Action OkSurveyClicked;
    }
}
