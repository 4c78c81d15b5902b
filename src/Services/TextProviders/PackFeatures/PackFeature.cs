/*
 * A settable display text and highlight flag for one entry in an offer's feature list.
 */
namespace Monetization.Services.TextProviders.PackFeatures
{
    public class PackFeature
    {
        public string FeatureText { get; set; }

        public bool IsHighlighted { get; set; }
    }
}
