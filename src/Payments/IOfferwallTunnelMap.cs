namespace Monetization.Payments
{
    /// <summary>
    /// Maps the purchase form source to the tunnel reported with the offer.
    /// </summary>
    public interface IOfferwallTunnelMap
    {
        OfferwallTunnel Tunnel { get; }
        void SetSource(MegaPackPurchaseFormSource source);
    }
}
