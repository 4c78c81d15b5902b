// Stand-in for the maker's common library: the view-model marker.
namespace Common.ViewModels {
	public interface IViewModelBase { }
}
