/*
 * Declares a registry that adds packs, gets one by its type parameter, and lists them all.
 */
using System.Collections.Generic;
using Monetization.Packs;

namespace Monetization.Services
{
    public interface IPackRegistry
    {
        void AddPack<T>(T pack) where T : IPack;
        IPack GetPack<T>() where T : IPack;
        IEnumerable<IPack> GetAll();
    }
}
