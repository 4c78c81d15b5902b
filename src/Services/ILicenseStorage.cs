/*
 * Declares saving, deleting and reading back one stored license key string.
 */
namespace Monetization.Services
{
    public interface ILicenseStorage
    {
        void Save(string key);
        void Delete();
        string Read();
    }
}
