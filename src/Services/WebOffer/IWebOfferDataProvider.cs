/*
 * Declares one parameterless method that returns the web offer data.
 */
namespace Monetization.Services.WebOffer
{
    public interface IWebOfferDataProvider
    {
        WebOfferData Provide();
    }
}
