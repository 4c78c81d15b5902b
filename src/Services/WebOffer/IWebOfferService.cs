/*
 * Declares showing the web offer with one parameterless call.
 */
namespace Monetization.Services.WebOffer
{
    public interface IWebOfferService
    {
        void ShowOffer();
    }
}
