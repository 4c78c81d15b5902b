/*
 * Combines two license stores. Reads prefer the local-machine store and fall back to the
 * current-user store. Saves and deletes touch only the current-user store, so a key held in the
 * local-machine store cannot be replaced or removed through this class.
 */
namespace Monetization.Services
{
    public class BusinessLicenseStorage : ILicenseStorage
    {
        // Business key license is preferred over the one at current user registry.
        private readonly ILicenseStorage _localMachineLicenseStorage;

        private readonly ILicenseStorage _currentUserLicenseStorage;

        public BusinessLicenseStorage(
            ILicenseStorage localMachineLicenseStorage,
            ILicenseStorage currentUserLicenseStorage)
        {
            _localMachineLicenseStorage = localMachineLicenseStorage;
            _currentUserLicenseStorage = currentUserLicenseStorage;
        }

        public void Save(string key)
        {
            _currentUserLicenseStorage.Save(key); 
        }

        public void Delete()
        {
            _currentUserLicenseStorage.Delete();
        }

        public string Read()
        {
            string key = _localMachineLicenseStorage.Read();
            // A local-machine value that is null or empty counts as absent, and the current-user
            // value is read in its place.
            if (string.IsNullOrEmpty(key))
            {
                key = _currentUserLicenseStorage.Read();
            }

            return key;
        }
    }
}
