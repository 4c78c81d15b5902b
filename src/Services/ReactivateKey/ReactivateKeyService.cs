/*
 * Runs the reactivation flow for a key. It uses the machine hash as the guid, calls the
 * reactivation API, then sends an analytics event and shows a dialog for the two outcomes it
 * recognizes. Only a success, or a failure with a positive wait in days and no message, gets a
 * dialog. Every other failure returns false silently.
 */
using Analytics;
using Analytics.Events.FVC;
using Common;
using Common.DravotoDialogs;
using Common.Tools;
using Common.Tools.HashCalculators;
using Monetization.Model;
using System;
using System.Globalization;

namespace Monetization.Services.ReactivateKey
{
    public class ReactivateKeyService : IReactivateKeyService
    {
        private readonly IDravotoDialogShower _dravotoDialogShower;
        private readonly IReactivateKeyApi _reactivateKeyApi;
        private readonly IHashCalculator _hashCalculator;
        private readonly IReactivateKeyTextProvider _reactivateKeyTextProvider;
        private readonly IAnalytics _analytics;

        public ReactivateKeyService(IDravotoDialogShower dravotoDialogShower, IReactivateKeyApi reactivateKeyApi, IHashCalculator hashCalculator, IReactivateKeyTextProvider reactivateKeyTextProvider, IAnalytics analytics)
        {
            _dravotoDialogShower = dravotoDialogShower;
            _reactivateKeyApi = reactivateKeyApi;
            _hashCalculator = hashCalculator;
            _reactivateKeyTextProvider = reactivateKeyTextProvider;
            this._analytics = analytics;
        }

        public void HandleKeyValidationResult(KeyValidationResult keyValidationResult)
        {
            // Only a key that can be reactivated records the show event; for any other key the
            // call does nothing.
            if (keyValidationResult.CanReactivate)
            {
                this._analytics.HandleEvent(new ReactivateKeyShowEvent());
            }
        }

        public bool TryReactivateKey(string key)
        {
            // The string form of the machine hash is what the API lower-cases and sends as the
            // guid.
            var stringGuid = _hashCalculator.GetHash().ToString();
            var reactivateResponse = _reactivateKeyApi.ReactivateKeyForMachine(key, stringGuid);

            if (reactivateResponse.IsSuccess)
            {
                this._analytics.HandleEvent(new ReactivateKeySuccessEvent());
                _dravotoDialogShower.Show(_reactivateKeyTextProvider.ReactivationSuccessTitleText, _reactivateKeyTextProvider.ReactivationSuccessText, DravotoDialogIcon.Success);
                return true;
            }

            // Both conditions must hold: an empty message and a positive day count. A failure from
            // the error paths of ReactivateKeyApi has a message and -1 days, so it falls through
            // to the silent false.
            if (string.IsNullOrEmpty(reactivateResponse.Message) && reactivateResponse.DaysBeforeNextActivation > 0)
            {
                this._analytics.HandleEvent(new ReactivateKeyFailedEvent());
                // The next allowed date is today plus the wait. For example, 3 days gives the date
                // three days ahead, written in the short date pattern of the current UI culture
                // and placed into the failed-text template.
                var date = DateTime.Today.AddDays(reactivateResponse.DaysBeforeNextActivation);
                var message = string.Format(_reactivateKeyTextProvider.ReactivationFailedText, date.Date.ToString("d", CultureInfo.CurrentUICulture));
                _dravotoDialogShower.Show(_reactivateKeyTextProvider.ReactivationFailedTitleText, message, DravotoDialogIcon.Warning);
                return false;
            }

            return false;
        }
    }
}
