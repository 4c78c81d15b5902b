/*
 * Factory that returns a tray offer popup view model from a parameterless CreateInstance.
 */
namespace Monetization.ViewModels
{
    public interface ITrayOfferPopupViewModelFactory
    {
        ITrayOfferPopupViewModel CreateInstance();
    }
}
