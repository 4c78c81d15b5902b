/*
 * Supplies the post-offer survey title and its five answer variants. Each is read from resources
 * on every access rather than stored in the object.
 */
namespace Monetization.Services.TextProviders
{
    using Monetization.Resources;

    public class SurveyAfterOfferTextProvider : ISurveyAfterOfferTextProvider
    {
        public string Title => Monetization.SurveyAfterOfferTitle;
        public string Variant1 => Monetization.SurveyAfterOfferVariant1;
        public string Variant2 => Monetization.SurveyAfterOfferVariant2;
        public string Variant3 => Monetization.SurveyAfterOfferVariant3;
        public string Variant4 => Monetization.SurveyAfterOfferVariant4;
        public string Variant5 => Monetization.SurveyAfterOfferVariant5;
    }
}
