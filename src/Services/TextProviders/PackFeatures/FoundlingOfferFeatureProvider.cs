/*
 * Builds the list of feature lines shown on a Foundling mega pack offer. Provide sorts an
 * OfferType into one of three groups (trial, subscription or lifetime) and passes the call to a
 * private builder for that group. Each builder reads SingleTrackWorkflowConfigToggle, and the
 * lifetime builder first reads the Dravoto20XX split test, so two calls with the same arguments
 * can return different lists if those flags change in between. Every call allocates a new list of
 * new PackFeature objects, so a caller can change what it receives without affecting later calls.
 */
using System;
using System.Collections.Generic;
using Monetization.Payments;
using Monetization.Resources;
using Tests = SplitTesting.Tests;
using Toggling;

namespace Monetization.Services.TextProviders.PackFeatures
{
    /// <summary>
    /// Keeps no fields: each result is rebuilt from resource properties and the current flag values
    /// on every call.
    /// </summary>
    public class FoundlingOfferFeatureProvider : IOfferFeatureProvider
    {
        /// <summary>
        /// Only the seven listed offer types are supported. Any other value, including a newly added
        /// enum member, throws ArgumentOutOfRangeException, so new offer types must be mapped here.
        /// </summary>
        public List<PackFeature> Provide(OfferType offerType, OfferwallTunnel offerwallTunnel) =>
            offerType switch
            {
                OfferType.TrialUnlimitedSubscriptionWeek or OfferType.TrialUnlimitedSubscriptionWeekBlackFriday =>
                    ProvideTrialFeatures(offerwallTunnel),
                OfferType.LimitedSubscriptionMonth or OfferType.TrialUnlimitedSubscriptionMonthBlackFriday =>
                    ProvideSubscriptionFeatures(offerwallTunnel),
                OfferType.UnlimitedLifetimeBlackFriday or OfferType.UnlimitedLifetime or OfferType.SpecialOffer =>
                    ProvideLifetimeFeatures(offerwallTunnel),
                _ => throw new ArgumentOutOfRangeException(nameof(offerType), offerType, null)
            };

        /// <summary>
        /// Trial offers highlight only the first three lines, NewDesign7, NewDesign1 and
        /// NewDesign2. The remaining lines are returned with IsHighlighted left at its default.
        /// </summary>
        private List<PackFeature> ProvideTrialFeatures(OfferwallTunnel offerwallTunnel)
        {
            // With the toggle enabled the list has seven items (7, 1, 2, 3, 4, 5, 6). With it
            // disabled the list has eight items, because NewDesign8 is inserted after NewDesign3
            // (7, 1, 2, 3, 8, 4, 5, 6). The order of the initializers is the order of the returned
            // list.
            return Configuration.IsEnabled<SingleTrackWorkflowConfigToggle>()
                ? new List<PackFeature>
                {
                    new()
                    {
                        // NewDesign7 leads both branches, ahead of NewDesign1, so the list does
                        // not follow the numeric order of the resource names.
                        FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign7,
                        IsHighlighted = true
                    },
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign1, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign2, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign3},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign4},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign5},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign6}
                }
                : new List<PackFeature>
                {
                    new()
                    {
                        // The disabled branch repeats the enabled branch's highlighted head, so a
                        // change to the first three lines must be made in both branches to keep
                        // them the same.
                        FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign7,
                        IsHighlighted = true
                    },
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign1, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign2, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign3},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign8},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign4},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign5},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign6}
                };
        }

        /// <summary>
        /// Uses the same texts in the same order as ProvideTrialFeatures, but every item is
        /// highlighted. The only difference from the trial lists is IsHighlighted on the tail
        /// items: four of them when the toggle is on (3, 4, 5, 6) and five when it is off (3, 8, 4,
        /// 5, 6).
        /// </summary>
        private List<PackFeature> ProvideSubscriptionFeatures(OfferwallTunnel offerwallTunnel)
        {
            // As with trial offers, toggle on gives seven items and toggle off gives eight, with
            // NewDesign8 in fifth place.
            return Configuration.IsEnabled<SingleTrackWorkflowConfigToggle>()
                ? new List<PackFeature>
                {
                    new()
                    {
                        // All seven items are highlighted here, unlike the trial list, where only
                        // this item and the next two are.
                        FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign7,
                        IsHighlighted = true
                    },
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign1, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign2, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign3, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign4, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign5, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign6, IsHighlighted = true}
                }
                : new List<PackFeature>
                {
                    new()
                    {
                        // This branch is the trial list's disabled branch with IsHighlighted set
                        // on all eight items.
                        FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign7,
                        IsHighlighted = true
                    },
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign1, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign2, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign3, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign8, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign4, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign5, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign6, IsHighlighted = true}
                };
        }

        /// <summary>
        /// The Dravoto20XX split test is checked before the config toggle, so while the test is
        /// enabled the toggle has no effect on lifetime offers.
        /// </summary>
        private List<PackFeature> ProvideLifetimeFeatures(OfferwallTunnel offerwallTunnel)
        {
            // When the test is enabled, a fixed list of ten Dravoto20XX features is returned, all
            // of them highlighted.
            if (Tests.Dravoto20XXOffers.Is2026OffersEnabled)
                return new List<PackFeature>
                {
                    new()
                    {
                        // Feature1 through Feature10 are listed in numeric order. None of the
                        // NewDesign texts appear in this branch.
                        FeatureText = Resources.Monetization.FoundlingMegaPackDravoto20XXFeature1,
                        IsHighlighted = true
                    },
                    new()
                    {
                        FeatureText = Resources.Monetization.FoundlingMegaPackDravoto20XXFeature2,
                        IsHighlighted = true
                    },
                    new()
                    {
                        FeatureText = Resources.Monetization.FoundlingMegaPackDravoto20XXFeature3,
                        IsHighlighted = true
                    },
                    new()
                    {
                        FeatureText = Resources.Monetization.FoundlingMegaPackDravoto20XXFeature4,
                        IsHighlighted = true
                    },
                    new()
                    {
                        FeatureText = Resources.Monetization.FoundlingMegaPackDravoto20XXFeature5,
                        IsHighlighted = true
                    },
                    new()
                    {
                        FeatureText = Resources.Monetization.FoundlingMegaPackDravoto20XXFeature6,
                        IsHighlighted = true
                    },
                    new()
                    {
                        FeatureText = Resources.Monetization.FoundlingMegaPackDravoto20XXFeature7,
                        IsHighlighted = true
                    },
                    new()
                    {
                        FeatureText = Resources.Monetization.FoundlingMegaPackDravoto20XXFeature8,
                        IsHighlighted = true
                    },
                    new()
                    {
                        FeatureText = Resources.Monetization.FoundlingMegaPackDravoto20XXFeature9,
                        IsHighlighted = true
                    },
                    new()
                    {
                        FeatureText = Resources.Monetization.FoundlingMegaPackDravoto20XXFeature10,
                        IsHighlighted = true
                    }
                };

            // Past the split test check, the lifetime lists match the subscription lists item for
            // item, including the highlight on every line. If the two offer groups are to show the
            // same lines, both methods must be edited together.
            return Configuration.IsEnabled<SingleTrackWorkflowConfigToggle>()
                ? new List<PackFeature>
                {
                    new()
                    {
                        // Toggle-on branch: seven highlighted items in the order 7, 1, 2, 3, 4, 5,
                        // 6.
                        FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign7,
                        IsHighlighted = true
                    },
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign1, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign2, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign3, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign4, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign5, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign6, IsHighlighted = true}
                }
                : new List<PackFeature>
                {
                    new()
                    {
                        // Toggle-off branch: eight highlighted items, with NewDesign8 between
                        // NewDesign3 and NewDesign4.
                        FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign7,
                        IsHighlighted = true
                    },
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign1, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign2, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign3, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign8, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign4, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign5, IsHighlighted = true},
                    new() {FeatureText = Resources.Monetization.FoundlingMegaPackFeatureNewDesign6, IsHighlighted = true}
                };
        }
    }
}
