/*
 * Lists the places a remove-branding pack purchase form can be opened from, such as the menu,
 * output properties, popups, the player or preset unlocking.
 */
namespace Monetization.Wizards
{
    public enum RemoveBrandingPackPurchaseFormSource
    {
        FromMenu,
        FromOutputProperties,
        FromPopupNotification,
        FromAfterConversionPopup,
        FromPlayerAfterConversion,
        FromConversion,
        FromUnlockPresets
    }
}
