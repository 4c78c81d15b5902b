// Stand-in for the maker's common library: web interfaces the caller implements, and the licence server, which refuses every request.
using System;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace Common.Tools.Web {
	public interface IHttpClientFactory {
		/// <summary>A new client; the caller disposes it after use.</summary>
		HttpClient CreateClient();
	}

	public interface IUrlOpener {
		void OpenUrl(Uri uri);
	}

	/// <summary>The licence server (ReadyKeys, Reactivation): answers 403 Forbidden to every request, sends nothing out.</summary>
	public class RefusingLicenseServerHandler : HttpMessageHandler {
		protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken) {
			return Task.FromResult(new HttpResponseMessage(HttpStatusCode.Forbidden) { RequestMessage = request });
		}
	}
}
