/*
 * Supplies the fixed short application name "fvc".
 */
namespace Monetization.Services
{
    public class FvcApplicationShortNameProvider : IApplicationShortNameProvider
    {
        public string GetApplicationShortName()
        {
            return "fvc";
        }
    }
}
