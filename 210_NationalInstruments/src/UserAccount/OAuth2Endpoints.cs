using System;
using System.Xml;
using NationalInstruments.Core;

namespace NationalInstruments.UserAccount
{
    internal static class OAuth2Endpoints
    {
        public const string RoutingServiceClientKey = "YOUR_ROUTING_SERVICE_CLIENT_KEY";
        const string DefaultRoutingServiceUrl = "https://locator.example/locator/1/en/locations/";
        private static string _routingServiceUrl;

        /// <summary>
        /// Routing Service Endpoint URL
        /// </summary>
        public static string RoutingServiceUrl
        {
            // A null or empty stored value falls back to the default locator, so assigning an
            // empty string is how the default comes back.
            get
            {
                // we never need to reset this back to default, so this is done in a very simple way

                if (!String.IsNullOrEmpty(_routingServiceUrl))
                    return _routingServiceUrl;

                return DefaultRoutingServiceUrl;
            }
            set
            {
                _routingServiceUrl = value;
            }
        }

        private const string UserAccountSection = @"UserAccountServices";
        private static string _baseUrl;


        /// <summary>
        /// Base URL of the OAuth endpoints {Dynamically configured}
        /// </summary>
        internal static string BaseUrl
        {
            get
            {
                // On first use the endpoint is obtained from the routing service
                if (string.IsNullOrEmpty(_baseUrl))
                {
                    // A null result leaves _baseUrl empty, so every later read asks the routing
                    // service again, each time waiting up to the 15 second timeout.
                    _baseUrl = GetServiceEntryPoint("oauth2_svc");
                }
                return _baseUrl;
            }
            set { _baseUrl = value; }
        }

        /// <summary>
        /// URL for obtaining the OAuth 2.0 tokens required to exchange the authorization code for an access token
        /// </summary>
        public static Uri OAuth2TokenUrl
        {
            get
            {
                // The path is joined with a plain slash, so a base ending in "/" gives a double
                // slash in every derived URL.
                if (!string.IsNullOrEmpty(BaseUrl)) return new Uri(BaseUrl + "/token");
                return null;
            }
        }

        /// <summary>
        /// URL for obtaining the basic user information associated with the OAuth 2.0 access token
        /// </summary>
        public static Uri UserInformationUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(BaseUrl)) return new Uri(BaseUrl + "/userinfo");
                return null;
            }
        }

        /// <summary>
        /// URL for user authorization. Launched by the web browser to show the login page and consent page
        /// </summary>
        public static Uri UserAuthorizationUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(BaseUrl)) return new Uri(BaseUrl + "/authorization");
                return null;
            }
        }

        /// <summary>
        /// URL for registration of the application in which this library is being used
        /// </summary>
        public static Uri ClientRegistrationUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(BaseUrl)) return new Uri(BaseUrl + "/clients");
                return null;
            }
        }

        /// <summary>
        /// Default redirect endpoint served by the OAuth service
        /// </summary>
        public static Uri DefaultRedirectEndpoint
        {
            get
            {
                if (!string.IsNullOrEmpty(BaseUrl)) return new Uri(BaseUrl + "/authorized");
                return null;
            }
        }

        /// <summary>
        /// URL for the user logout endpoint
        /// </summary>
        public static Uri UserLogoutUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(BaseUrl)) return new Uri(BaseUrl + "/logout");
                return null;
            }
        }

        /// <summary>
        /// Default logged out redirect endpoint served by the OAuth service
        /// </summary>
        public static Uri UserLogoutRedirectUrl
        {
            get
            {
                if (!string.IsNullOrEmpty(BaseUrl)) return new Uri(BaseUrl + "/loggedout");
                return null;
            }
        }


        private static string GetServiceEntryPoint(string serviceId)
        {
            try
            {
                // The locator address is the routing URL, then the client key, then ".xml", so
                // RoutingServiceUrl must end with a path separator.
                using (var response = HttpProxyHelper.GetWebResponse(new Uri(RoutingServiceUrl + RoutingServiceClientKey + @".xml"),
                    InitializeRoutingServiceWebRequest, null))
                using (var stream = response.GetResponseStream())
                {
                    if (stream == null) return null;

                    var settings = new XmlReaderSettings()
                    {
                        CheckCharacters = false,
                        ConformanceLevel = ConformanceLevel.Fragment,
                        IgnoreComments = true,
                        IgnoreProcessingInstructions = true,
                        IgnoreWhitespace = true,
                    };

                    // Fragment conformance lets the reader accept a response with several
                    // top-level elements, and comments and processing instructions are skipped.
                    var oneXmlChunk = XmlReader.Create(stream, settings);
                    // The reader walks every Service element in document order and takes the first
                    // whose serviceId matches exactly, with case counting.
                    while (oneXmlChunk.ReadToFollowing("Service"))
                    {
                        var service = oneXmlChunk.GetAttribute("serviceId");
                        if (serviceId == service)
                        {
                            return oneXmlChunk.GetAttribute("base");
                        }
                    }
                }
            }
            catch (System.Net.WebException e)
            {
                Logger.LogException("Failed to get OAuth Service Endpoint from the routing service", e);
            }

            // Null means no endpoint was found, and each derived URL property then returns null.
            return null;
        }

        private static void InitializeRoutingServiceWebRequest(System.Net.HttpWebRequest webRequest)
        {
            // Timeout is in milliseconds, so 15000 is 15 seconds.
            webRequest.Timeout = 15000; // 15 seconds
            // Keep-alive is off, so the connection is closed once the single locator request is
            // done.
            webRequest.KeepAlive = false;
        }
    }
}
