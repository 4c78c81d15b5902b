namespace Monetization.Services.TextProviders.KingLevel
{
    public interface IExitOfferTextProvider
    {
    }

    public interface IKingLevelFormTextProvider
    {
    }
}
