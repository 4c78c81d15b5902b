/*
 * Chooses where the paid-functionality popup opens: at Default placement or at a Custom one.
 */
namespace Monetization.ViewModels
{
    public enum PaidFunctionalityAttentionPopupStartupLocation
    {
        Default,
        Custom
    }
}
