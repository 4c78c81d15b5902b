/*
 * Declares turning a data string into the web offer's Uri.
 */
using System;

namespace Monetization.Services.WebOffer
{
    public interface IWebOfferUriProvider
    {
        Uri ProvideUri(string data);
    }
}
