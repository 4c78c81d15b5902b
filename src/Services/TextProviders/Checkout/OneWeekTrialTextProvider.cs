/*
 * Builds the fixed checkout texts for the one-week trial when it is constructed. The build toggle
 * picks between two bullet lists. The description joins a title, the bullets and a special-offer
 * line. The footer joins three notice lines. The title is always empty.
 */
using System;
using System.Text;

using Toggling;

namespace Monetization.Services.TextProviders.Checkout
{
    public class OneWeekTrialTextProvider : CheckoutTextProviderBase
    {
        public OneWeekTrialTextProvider()
        {
            string purchaseInfo;
            // The toggle is read only here, so the texts keep the choice made at construction.
            // When it is on the list has three "- " bullets; when off it has two, joined by "\n".
            if (Configuration.IsEnabled<FoundlingBuildConfigToggle>())
            {
                purchaseInfo = new StringBuilder()
                        .Append("- " + Resources.Monetization.FoundlingMegaPackFeatureNewDesign7)
                        .Append("\n- " + Resources.Monetization.FoundlingMegaPackFeatureNewDesign1)
                        .Append("\n- " + Resources.Monetization.FoundlingMegaPackFeatureNewDesign2)
                        .ToString();
            } else
            {
                purchaseInfo = new StringBuilder()
                        .Append("- " + Resources.Monetization.FVCMegaPackFeatureNewDesign1)
                        .Append("\n- " + Resources.Monetization.FVCMegaPackFeatureNewDesign2)
                        .ToString();
            }

            var description = new StringBuilder(Resources.Monetization.InappCheckoutTwoProductFeaturesTitle);
            // The four newlines leave three blank lines between the last bullet and the
            // special-offer text.
            description.Append('\n').Append(purchaseInfo).Append("\n\n\n\n").Append(Resources.Monetization.InappCheckoutSpecialOffer);

            Description = description.ToString();

            var checkoutFooter = new StringBuilder(Resources.Monetization.InappCheckoutPromoDescription);
            checkoutFooter.Append('\n').Append(Resources.Monetization.InappCheckoutFinishChargeDescription).Append('\n').Append(Resources.Monetization.InappCheckoutCancelTrialDescription);

            CheckoutFooter = checkoutFooter.ToString();
        }

        /// <summary>
        /// Always empty, unlike Description and CheckoutFooter, which are built from resources.
        /// </summary>
        public override string Title => String.Empty;

        public override string Description { get; }

        public override string CheckoutFooter { get; }
    }
}
