// Stand-in for the maker's common library: a business feature the caller implements.
namespace Common.Features {
	public interface IBusinessFeature {
		bool IsApplicable();
	}
}
