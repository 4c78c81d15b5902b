// Stand-in for the maker's common library: the notification-window marker.
namespace Common.Views {
	public interface INotificationView { }
}
