/*
 * Declares one method that returns the application's short name.
 */
namespace Monetization.Services
{
    public interface IApplicationShortNameProvider
    {
        string GetApplicationShortName();
    }
}
