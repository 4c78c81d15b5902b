namespace Monetization.Model.FVC
{
    /// <summary>
    /// The set of packs on sale in a super sale; handed to the sale offer, which reads nothing from
    /// it yet.
    /// </summary>
    public class SuperSalePacksSetModel
    {
    }
}
