/*
 * Declares the post-offer survey texts: a title and five variant texts, numbered one to five.
 */
namespace Monetization.Services.TextProviders
{
    public interface ISurveyAfterOfferTextProvider
    {
        string Title { get; }
        string Variant1 { get; }
        string Variant2 { get; }
        string Variant3 { get; }
        string Variant4 { get; }
        string Variant5 { get; }
    }
}
