using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;
using Monetization.Packs;
using Monetization.Payments;

namespace Monetization.Services
{
    public interface IOfferCurrencyProvider
    {
        Currency GetCurrency();
    }

    /// <summary>
    /// Reports an activated key; the program implements it.
    /// </summary>
    public interface IKeyActivationStatisticsSender
    {
        void SendKeyActivation(string key);
    }

    public interface ILicenseKeyReceiver
    {
        /// <summary>
        /// The bought key, or null when none came before the cancellation.
        /// </summary>
        Task<string> WaitForLicenseKeyAsync(string paramId, CancellationToken cancellationToken);
    }

    public interface ILicenseStorage
    {
        void Save(string key);
        void Delete();
        string Read();
    }

    public interface ICompatibilityChecker
    {
        bool IsCompatible();
    }

    public interface IApplicationShortNameProvider
    {
        string GetApplicationShortName();
    }

    public interface ILastKeyActivationInfoSetter
    {
        void SetLastKeyActivationTime();
    }

    public interface ITimerWrapper
    {
        event ElapsedEventHandler Elapsed;
        void Start();
        void Stop();
        bool IsEnabled { get; set; }
    }

    public interface IPackRegistry
    {
        void AddPack<T>(T pack) where T : IPack;
        IPack GetPack<T>() where T : IPack;
        IEnumerable<IPack> GetAll();
    }

    public interface IPaidFunctionalityAttentionPopupTextProvider
    {
    }

    public interface IPaidFunctionalityAttentionPopupThumbnailProvider
    {
    }

    public enum PackSaleMessage
    {
    }
}
