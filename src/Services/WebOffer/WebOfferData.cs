/*
 * Carries the client and session details that WebOfferLinkGenerator serializes to JSON for the web
 * offer link. The property names become the JSON keys, so renaming one changes the payload.
 */
using System.Collections.Generic;

namespace Monetization.Services.WebOffer
{
    public class WebOfferData
    {
        public string UserId { get; set; }
        public string SessionId { get; set; }
        public string Application { get; set; }
        public string ApplicationName { get; set; }
        public string ApplicationVersion { get; set; }
        public string OsVersion { get; set; }
        public string Language { get; set; }
        public string Country { get; set; }
        public string Region { get; set; }
        public string City { get; set; }
        public string InstallationDate { get; set; }
        public IDictionary<string, string> EventProperties { get; set; }
        public IDictionary<string, string> Experiments { get; set; }
        /// <summary>
        /// Serialized as null when no local server port was given.
        /// </summary>
        public int? LocalServerPort { get; set; }
        public long ElapsedMilliseconds { get; set; }
    }
}
