/*
 * One-click checkout sale wizard: begun with Start, it handles already-have-key results and
 * signals Completed.
 */
using System;
using Monetization.ResultHandlers;
using Monetization.ViewModels;

namespace Monetization.Wizards
{
    public interface IOneClickToCheckoutSellingWizard : IAlreadyHaveKeyResultHandler
    {
        void Start();
        event Action Completed;
    }
}
