/*
 * Declares one parameterless method that shows a notification dialog.
 */
namespace Monetization.Services
{
    public interface INotifyDialogShower
    {
        void Show();
    }
}
