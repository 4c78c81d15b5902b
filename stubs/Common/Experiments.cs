// Stand-in for the maker's experiments library: the payment-parameters builder the caller implements.
namespace Common.Experiments.Tools {
	public interface IExtendablePaymentParametersBuilder {
		void SetAdditionalParameter(string name, string value);
		void RemoveAdditionalParameter(string name);
	}
}
