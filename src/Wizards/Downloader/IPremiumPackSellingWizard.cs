/*
 * Drives a premium pack sale. It handles offer, close, key-entry, barrier and gift results through
 * the inherited handler interfaces. Either Start or StartWithBarrier begins it, and it exposes its
 * current State and signals Completed.
 */
using System;
using Monetization.Packs.Downloader;
using Monetization.ResultHandlers;
using Monetization.ViewModels;

namespace Monetization.Wizards.Downloader
{
    public interface IPremiumPackSellingWizard : IOfferResultHandler, ICloseHandler, IEnterKeyResultHandler, IBarrierHandler, IGiftHandler
    {
        event Action Completed;

        void Start();
        void StartWithBarrier();

        PremiumPackSellingState State { get; }
    }
}
