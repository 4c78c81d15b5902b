using System;

namespace Monetization.Services.WebOffer
{
    public interface IWebOfferService
    {
        void ShowOffer();
    }

    public interface IWebOfferLinkGenerator
    {
        string GenerateLink();
    }

    public interface IWebOfferDataProvider
    {
        WebOfferData Provide();
    }

    public interface IWebOfferUriProvider
    {
        Uri ProvideUri(string data);
    }
}
