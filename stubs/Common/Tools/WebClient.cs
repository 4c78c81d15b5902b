// Stand-in for the maker's common library: a web client whose requests all go to the refusing licence-server stand-in.
using System;
using System.Net.Http;
using Common.Interfaces;
using Common.Tools.Web;

namespace Common.Tools {
	public class WebClient : IWebClient {
		private readonly HttpClient _client = new HttpClient(new RefusingLicenseServerHandler());

		/// <summary>Throws HttpRequestException when the answer is not a success (always, here).</summary>
		public string GetString(Uri uri) {
			using (var response = _client.GetAsync(uri).GetAwaiter().GetResult()) {
				response.EnsureSuccessStatusCode();
				return response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
			}
		}
	}
}
