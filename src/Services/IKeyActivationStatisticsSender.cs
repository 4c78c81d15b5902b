namespace Monetization.Services
{
    /// <summary>
    /// Reports an activated key; the program implements it.
    /// </summary>
    public interface IKeyActivationStatisticsSender
    {
        void SendKeyActivation(string key);
    }
}
