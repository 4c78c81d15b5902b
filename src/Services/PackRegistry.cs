/*
 * Holds at most one pack per type argument. Packs are keyed by the static T, not by the instance's
 * runtime type, so a pack added as AddPack<IPack>(p) is found only by GetPack<IPack>().
 */
using System.Collections.Generic;
using Monetization.Packs;

namespace Monetization.Services
{
    public class PackRegistry : IPackRegistry
    {
        private readonly IDictionary<System.Type, IPack> _packs = new Dictionary<System.Type, IPack>();

        public void AddPack<T>(T pack) where T : IPack
        {
            // Adding a second pack under the same T throws from Dictionary.Add. GetPack for a type
            // never added throws KeyNotFoundException.
            _packs.Add(typeof(T), pack);
        }

        public IPack GetPack<T>() where T : IPack
        {
            return _packs[typeof(T)];
        }

        public IEnumerable<IPack> GetAll()
        {
            return _packs.Values;
        }
    }
}
