/*
 * Supplies the fixed short application name "fvd".
 */
namespace Monetization.Services
{
    public class FvdApplicationShortNameProvider : IApplicationShortNameProvider
    {
        public string GetApplicationShortName()
        {
            return "fvd";
        }
    }
}
