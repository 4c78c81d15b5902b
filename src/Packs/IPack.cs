using Common.Tools.License;

namespace Monetization.Packs
{
    /// <summary>
    /// A pack of the program that a key unlocks; the program implements it.
    /// </summary>
    public interface IPack
    {
        bool IsInstalled { get; }
        void Activate(string key);
        License GetLicense();
    }
}
