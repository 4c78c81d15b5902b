/*
 * Builds the feature bullet list for an offer screen in two stages. First the offer type picks one
 * of three tables, trial, subscription or lifetime. In that table the tunnel picks a list that is
 * built fresh on each call. Provide then adjusts that list in a fixed order: drop feature 14 when
 * downloads are off, prepend feature 0 and drop feature 14 again for the multi-file survey, and
 * finally replace everything with the seven 2027 texts when that offer is on. The Foundling build
 * toggle, when on, turns off both of the last two steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Common.Services;

using Monetization.Payments;
using Monetization.Resources;

using SplitTesting.Tests;

using Toggling;

namespace Monetization.Services.TextProviders.PackFeatures
{
    /// <summary>
    /// Holds no state besides the injected survey detector, and each call returns a list built only
    /// for that call.
    /// </summary>
    public class OfferFeatureProvider : IOfferFeatureProvider
    {
        /// <summary>
        /// Read only by Provide's survey step, which uses it to decide whether the extra leading
        /// feature goes in.
        /// </summary>
        private readonly IFileCountSurveyDetector _fileCountSurveyDetector;

        /// <summary>
        /// The detector is stored without a null check. A null one fails only when the survey
        /// condition is evaluated, which happens only with the Foundling toggle off.
        /// </summary>
        public OfferFeatureProvider(IFileCountSurveyDetector fileCountSurveyDetector)
        {
            _fileCountSurveyDetector = fileCountSurveyDetector;
        }

        /// <summary>
        /// An unknown offer type or tunnel throws before any toggle is read, even when the 2027
        /// replacement would later discard the base list. Example: a one-month subscription on
        /// Checkout, with downloads enabled, no survey match and no 2027 offer, returns the
        /// eight-entry table unchanged, all highlighted.
        /// </summary>
        public List<PackFeature> Provide(OfferType offerType, OfferwallTunnel offerwallTunnel)
        {
            // Trial and FTO plans share one list set, and so do both subscription lengths and the
            // three lifetime kinds (OneTimeLifetime, OneTimeLifetimeRiggedDemo, SpecialOffer). An
            // offer type not named here throws rather than showing an empty list.
            var features = offerType switch
            {
                OfferType.SixWeekTrial or OfferType.FtoOffer
                    => ProvideTrialFeatures(offerwallTunnel),
                OfferType.OneMonthSubscription or OfferType.SixMonthSubscription
                    => ProvideSubscriptionFeatures(offerwallTunnel),
                OfferType.OneTimeLifetime or OfferType.OneTimeLifetimeRiggedDemo or OfferType.SpecialOffer
                    => ProvideLifetimeFeatures(offerwallTunnel),
                _ => throw new ArgumentOutOfRangeException(nameof(offerType), offerType, null)
            };

            // result starts as the very list the table built. That list is new per call, so the
            // Insert further down cannot leak into later calls. Once a filter runs, ToList makes
            // result a separate list.
            var result = features;

            // Without downloads, every entry whose text equals feature 14 is dropped, compared by
            // string value. Trial on Checkout goes from eight entries to seven. On KingLevelForms
            // the leading highlighted entry goes, so feature 2 becomes first. Dravoto lists hold
            // no feature 14 and stay at seven.
            if (!Configuration.IsEnabled<DownloadEnabledBuildConfigToggle>())
            {
                // Where keeps the surviving entries in their order and keeps their highlight
                // flags.
                result = result
                    .Where(f => f.FeatureText != Resources.Monetization.FVCMegaPackFeatureNewDesign14)
                    .ToList();
            }

            // Short-circuit order matters. The survey detector is asked only when the Foundling
            // toggle is off, and it is asked before the tunnel test, so it is also called for
            // KingLevelForms even though that tunnel never gets the extra entry.
            if (!Configuration.IsEnabled<FoundlingBuildConfigToggle>() && _fileCountSurveyDetector.IsMultipleFilesSurveyDetect()
                && offerwallTunnel != OfferwallTunnel.KingLevelForms)
            {
                // The new highlighted entry goes in front of whatever survived the download
                // filter, so it leads the list for every tunnel except KingLevelForms, which the
                // condition excludes.
                result.Insert(0, new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign0, IsHighlighted = true });

                // The survey path removes feature 14 whatever the download toggle says; if that
                // filter already ran, this one finds nothing. Trace for trial on Checkout with
                // downloads on: eight entries, the Insert makes nine, and removing feature 14
                // leaves eight. Feature 0 comes first, followed by highlighted features 2 and 1,
                // then five plain entries.
                result = result
                    .Where(f => f.FeatureText != Resources.Monetization.FVCMegaPackFeatureNewDesign14)
                    .ToList();
            }

            // This step runs last and replaces the list outright. The download filter, the survey
            // entry and the tunnel's own order are all discarded, and every offer type and tunnel
            // gets the same seven highlighted entries. Only the Foundling toggle being on keeps
            // the earlier result.
            if (!Configuration.IsEnabled<FoundlingBuildConfigToggle>() && Dravoto20XXOffers.Is2027OffersEnabled)
            {
                // These seven entries match the feature list in ExitOfferDravoto2027TextProvider.
                // Keep both in step when wording or count changes.
                result = new List<PackFeature>
                {
                    new PackFeature { FeatureText = Resources.Monetization.ExitOfferFvcDravoto20XXFeature1, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.ExitOfferFvcDravoto20XXFeature2, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.ExitOfferFvcDravoto20XXFeature3, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.ExitOfferFvcDravoto20XXFeature4, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.ExitOfferFvcDravoto20XXFeature5, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.ExitOfferFvcDravoto20XXFeature6, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.ExitOfferFvcDravoto20XXFeature7, IsHighlighted = true },
                };
            }

            // The returned list is new on every call and is not kept here, so the caller may
            // change it freely.
            return result;
        }

        /// <summary>
        /// Trial lists highlight only their leading entries, so the paid perks that follow show as
        /// plain. The lead differs by screen: Banner starts with feature 12, KingLevelForms with
        /// feature 14, and Dravoto uses a shorter seven-item list with feature 15.
        /// </summary>
        private List<PackFeature> ProvideTrialFeatures(OfferwallTunnel offerwallTunnel)
        {
            // Each arm builds a new list per call, and an unknown tunnel throws
            // ArgumentOutOfRangeException carrying the value. The highlighted counts differ:
            // Checkout marks two of eight, Banner and KingLevelForms three of eight, Dravoto four
            // of seven. The entries and their order match the subscription and lifetime tables for
            // the same tunnel; only the highlighting differs.
            return offerwallTunnel switch
            {
                OfferwallTunnel.Checkout => new List<PackFeature>
                {
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign2, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign1, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign9 },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign10 },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign14 },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign7 },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign8 },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign4 },

                },
                OfferwallTunnel.Dravoto => new List<PackFeature>
                {
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign2, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign15, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign4, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign1, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign9 },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign10 },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign8 },
                },
                OfferwallTunnel.Banner => new List<PackFeature>
                {
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign12, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign2, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign1, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign9 },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign10 },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign7 },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign8 },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign4 },
                },
                OfferwallTunnel.KingLevelForms => new List<PackFeature>
                {
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign14, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign2, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign1, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign9 },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign10 },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign7 },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign8 },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign4 }
                },
                _ => throw new ArgumentOutOfRangeException(nameof(offerwallTunnel), offerwallTunnel, null)
            };
        }

        /// <summary>
        /// Uses the same tunnels, entries and order as the trial table, but every entry is
        /// highlighted, so nothing shows as plain. Checkout, Banner and KingLevelForms give eight
        /// entries and Dravoto gives seven. Feature 14 appears only for Checkout and
        /// KingLevelForms, so the filters in Provide can shorten only those two.
        /// </summary>
        private List<PackFeature> ProvideSubscriptionFeatures(OfferwallTunnel offerwallTunnel)
        {
            // No default list: a tunnel not named here throws, as in the trial table.
            return offerwallTunnel switch
            {
                OfferwallTunnel.Checkout => new List<PackFeature>
                {
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign2, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign1, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign9, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign10, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign14, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign7, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign8, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign4, IsHighlighted = true },

                },
                OfferwallTunnel.Dravoto => new List<PackFeature>
                {
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign2, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign15, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign4, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign1, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign9, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign10, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign8, IsHighlighted = true },
                },
                OfferwallTunnel.Banner => new List<PackFeature>
                {
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign12, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign2, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign1, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign9, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign10, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign7, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign8, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign4, IsHighlighted = true },
                },
                OfferwallTunnel.KingLevelForms => new List<PackFeature>
                {
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign14, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign2, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign1, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign9, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign10, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign7, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign8, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign4, IsHighlighted = true }
                },
                _ => throw new ArgumentOutOfRangeException(nameof(offerwallTunnel), offerwallTunnel, null)
            };
        }

        /// <summary>
        /// Identical, entry for entry and flag for flag, to the subscription table, but kept as a
        /// separate copy. A change to one tunnel's list here does not carry over to subscriptions,
        /// or the other way round.
        /// </summary>
        private List<PackFeature> ProvideLifetimeFeatures(OfferwallTunnel offerwallTunnel)
        {
            // An unknown tunnel throws here too, carrying its value, rather than falling back to
            // another tunnel's list.
            return offerwallTunnel switch
            {
                OfferwallTunnel.Checkout => new List<PackFeature>
                {
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign2, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign1, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign9, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign10, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign14, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign7, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign8, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign4, IsHighlighted = true },

                },
                OfferwallTunnel.Dravoto => new List<PackFeature>
                {
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign2, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign15, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign4, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign1, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign9, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign10, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign8, IsHighlighted = true },
                },
                OfferwallTunnel.Banner => new List<PackFeature>
                {
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign12, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign2, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign1, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign9, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign10, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign7, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign8, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign4, IsHighlighted = true },
                },
                OfferwallTunnel.KingLevelForms => new List<PackFeature>
                {
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign14, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign2, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign1, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign9, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign10, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign7, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign8, IsHighlighted = true },
                    new PackFeature { FeatureText = Resources.Monetization.FVCMegaPackFeatureNewDesign4, IsHighlighted = true }
                },
                _ => throw new ArgumentOutOfRangeException(nameof(offerwallTunnel), offerwallTunnel, null)
            };
        }
    }
}
