// Stand-in for the maker's common library: environment, executor, registry and payment-parameter interfaces the caller implements, and the OS name.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Common.Tools {
	public enum ApplicationEnvironment {
		Staging,
		Release
	}

	public interface IEnvironmentProvider {
		ApplicationEnvironment GetEnvironment();
	}

	public interface IExecutor {
		void Execute(Action action);
	}

	public interface IRegedit {
		IRegeditSession OpenSession();
		IRegeditSession OpenReadonlySession();
	}

	public interface IRegeditSession : IDisposable {
		void SetValue(string name, string value);
		string GetValue(string name, string defaultValue);
	}

	public interface IPaymentParametersBuilder {
		IDictionary<string, string> GetAdditionalParameters();
		IDictionary<string, string> GetExperimentsParameters();
	}

	public static class FriendlyOsVersion {
		public static string VersionString => RuntimeInformation.OSDescription;
	}
}
