/*
 * Declares one parameterless method that generates a web offer link string.
 */
namespace Monetization.Services.WebOffer
{
    public interface IWebOfferLinkGenerator
    {
        string GenerateLink();
    }
}
