using System;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace NationalInstruments.UserAccount
{
    /// <summary>
    /// This class contains functionality to be able to log in user using the online user account system
    /// followed by OAuth 2.0 protocol
    /// </summary>
    public static class OAuth2Support
    {
        #region Client registration helper

        /// <summary>
        /// To be used by the product installer to register client of a product. The method talks to the OAuth
        /// registration endpoint online representing the product in question and contains it's information dynamically
        /// derived from the resources files provided. The client code represented by the 'code' is provided by each
        /// product and is the ID that uniquely represent the product in question.
        /// If the registration exists it will return information associated with the former registration as opposed to 
        /// creating a new one. If the registration succeeds then the required Client ID and secret required for the OAuth
        /// communication will be returned as well as a reference code. Error code returned is always 0 if successful.
        /// </summary>
        /// <param name="clientCode">unique id that represent product, e.g. "labviewcli"</param>
        /// <param name="accessTokenForRegistration"></param>
        /// <param name="errCode"></param>
        /// <returns></returns>
        public static Hashtable RegisterClient(string clientCode, string accessTokenForRegistration, out int? errCode)
        {
            var url = OAuth2Endpoints.ClientRegistrationUrl;
            if (url == null)
            {
                // No registration endpoint gives an empty table with error code 0, the same code
                // as success, so callers need to check the table's contents.
                errCode = 0;
                return new Hashtable();
            }

            string returnMsg;
            // get the string into JSON from hash table, since hash table's data structure is
            // key-value pair, compared with JSON structure: key-*value pair(allows multiple values for a given key value). The
            // structure of return hash is not exactly the same as the original JSON structure. 
            //
            return JsonToHashTable(HttpSupport.PostWithHeader(url,
                "Authorization", "Bearer " + accessTokenForRegistration,
                ClientRegistrationSupport.GetPayload(clientCode), true, out returnMsg, out errCode));

            // NOTE, returnMsg contains the error message if it failed or if it succeeded,
            // for now we don't do anything with it
        }

        #endregion End register helper

        #region Login and Logout helper

        /// <summary>
        /// To be used by an app trying to obtain authorization through the login URL given to the embedded web browser.
        /// After the server url (based on the client id, scope, and redirect url) has been loaded by the browser, successful
        /// login attempts triggers navigation to the redirect URL. This method is supposed to be invoked by subscribing to
        /// WebBrowser.Navigated event which will subsequently invoke this method. This method observes the change of the
        /// loaded URL in the embedded browser control and returns true if the authorization was successful, else false.
        /// This method checks if the browser navigated inside the redirected URL of the client application, and returns
        /// true if it did. The application can then extract the auth-code from the URL returned by the browser and
        /// exchange it for access token URL required for accessing the API end-points for user-specific services.
        /// </summary>
        /// <param name="url">loaded URL in the browser</param>
        /// <param name="redirectUrl">redirect URL that loads if the URL successfully authorized the user and gave authorization consent</param>
        /// <param name="oauthError">error message string if valid, it could be empty string means login process went successful</param>
        /// <returns>true if url is indeed contained in the redirectUrl of the requesting app</returns>
        public static bool IsAuthorized(Uri url, Uri redirectUrl, out string oauthError)
        {
            var dictionary = new Dictionary<string, string>();

            oauthError = String.Empty;

            // return true for url and redirectUrl are the same, domain should be the same at least, if we ignore this argument,
            // a newly deployed OAuth service could have problem due to firewall changes on the server side
            // 
            return IsAuthorizedWithParameter(url, redirectUrl, dictionary) &&
                !(dictionary.TryGetValue(@"error", out oauthError) ||
                dictionary.TryGetValue(@"server_error", out oauthError) ||
                dictionary.TryGetValue(@"error_description", out oauthError));
        }

        /// <summary>
        /// Same as above but will fill the outValue with parameters in url if there is any. Helps to get the error
        /// code out of the url if the above method returned false. Completely dependent on the OAuth service returning
        /// an error code but the OAuth protocol doesn't define it.
        /// </summary>
        /// <param name="url"></param>
        /// <param name="redirectUrl"></param>
        /// <param name="outValue"></param>
        /// <returns>false if url is null or is not a redirect URL</returns>
        public static bool IsAuthorizedWithParameter(Uri url, Uri redirectUrl, IDictionary<string, string> outValue)
        {
            if (url == null) return false;
            string urlString = url.ToString();

            // login successful if we navigated in the client app redirect URL or default OAuth service redirect URL
            //
            if (!(urlString.StartsWith(redirectUrl.ToString(), StringComparison.OrdinalIgnoreCase) ||
                  urlString.StartsWith(DefaultRedirectEndpoint.ToString(), StringComparison.OrdinalIgnoreCase)))
                return false;


            var queryWithSep = string.Empty;
            // The query takes priority; the fragment is read only when there is no query, because
            // implicit-flow responses carry their parameters after '#'.
            if (!string.IsNullOrEmpty(url.Query))
            {
                // Parse URL - trim the leading ? and obtain OAuth parameters
                queryWithSep = url.Query.Substring(1);
            }
            else if (!string.IsNullOrEmpty(url.Fragment))
            {
                // Parse URL - trim the leading # and obtain OAuth parameters
                queryWithSep = url.Fragment.Substring(1);
            }

            // if either parameter is empty, we don't populate
            //
            if (string.IsNullOrEmpty(queryWithSep))
                return true;

            var nameValuePairs = queryWithSep.Split(new[] { '&' });

            foreach (var nameValue in nameValuePairs)
            {
                // Values are not URL-decoded, and a pair with no '=' or with more than one '=' is
                // dropped, for example "a=b=c".
                var any = nameValue.Split(new[] { '=' });

                if (any.Length == 2)
                {
                    // Add throws on a repeated name, so a URL such as "?error=x&error=y" raises
                    // ArgumentException here.
                    outValue.Add(any[0], any[1]);
                }
            }

            return true;
        }

        /// <summary>
        /// Derived Url for the given client id and redirect URL of the app. This URL can be loaded by the embedded web browser
        /// and subscribes to WebBrowser.Navigated. Present an option to the user to log in to his account via the user interface
        /// provided here. User can register for a new account if he already doesn't have one, or uses his existing account
        /// to log in with. This method uses OAuth2Endpoints.UserAuthorizationUrl to get the server URL.
        /// </summary>
        /// <param name="clientId">OAuth 2.0 client_id string obtained through client (product) registration</param>
        /// <param name="scope">Required level of scope/permission from OAuth</param>
        /// <param name="responseType">per the protocol design</param>
        /// <param name="masterToken">optional if this is single sign on product (browser).</param>
        /// <param name="clientCode">is derived from OAUth 2.0 Client Id obtained during product registration</param>
        /// <param name="language">specifies language preference in the URL</param>
        /// <returns>URL of the client authorization page from the OAuth service</returns>
        public static Uri GetTheFormattedLoginUrl(string clientId, string scope, string responseType, string masterToken, string clientCode, string language)
        {
            // With no base URL, UserAuthorizationUrl is null and this throws, unlike the logout
            // builder, which returns null.
            var serverUrl = OAuth2Endpoints.UserAuthorizationUrl.ToString();

            var parameters = new Hashtable
            {
                {"response_type", responseType}, {"client_id", clientId}, {"initiator", clientCode}, {"scope", scope},
                {"lang", language}
            };

            // The session parameter is sent only when a master token is given, which allows single
            // sign-on.
            if (!string.IsNullOrEmpty(masterToken))
                parameters["ni_session"] = masterToken;

            return new Uri(serverUrl + "?" + HttpSupport.ParametersToUrlString(parameters));
        }

        /// <summary>
        /// Derived logout URL for the given clientId, sessionId and client name. This URL can be loaded by the embedded
        /// web browser and subscribes to WebBrowser.Navigated and check for successful end-session navigated URL to ensure
        /// logout for user session.
        /// </summary>
        /// <param name="clientId">OAuth 2.0 client_id string obtained through product registration</param>
        /// <param name="masterToken">user session id for logout API</param>
        /// <param name="clientCode">is derived from OAUth 2.0 Client Id obtained during product registration</param>
        /// <param name="language">specifies language preference in the URL</param>
        /// <returns>URL of the service logout page from the OAuth service, or null if the endpoint is unknown</returns>
        public static Uri GetTheFormattedLogoutUrl(string clientId, string masterToken, string clientCode, string language)
        {
            // UserLogoutUrl is read twice, but once a base URL is cached both reads give the same
            // address.
            if (OAuth2Endpoints.UserLogoutUrl == null)
            {
                return null;
            }

            var logoutUrl = OAuth2Endpoints.UserLogoutUrl.ToString();
            
            var parameters = new Hashtable
            {
                {"client_id", clientId}, {"initiator", clientCode}, {"ni_session", masterToken}, {"lang", language}
            };

            return new Uri(logoutUrl + "?" + HttpSupport.ParametersToUrlString(parameters));
        }

        #endregion

        /// <summary>
        /// Exchange the given authorization code for a OAuth 2.0 token based on the service provided token URL.
        /// This method will block on a network call to the online OAuth service.
        /// Whether to keep the method blocking or has it launch its own worker process, or exist so that the consumer
        /// uses background worker process is a decision to be made by the consumer of this library class.
        /// </summary>
        /// <param name="authorizationCode">given authorization code (part of the redirect URL) which will be exchanged for an access token URL</param>
        /// <param name="clientId">OAuth 2.0 client_id string obtained through product registration</param>
        /// <param name="clientSecret">OAuth 2.0 client_secret string obtained through product registration</param>
        /// <param name="redirectEndpoint">redirect endpoint URL that the OAuth service should redirect the call to if authorized (part of the redirect URL)</param>
        /// <param name="errCode"></param>
        /// <returns>Key/Value pair containing token_type and access_token for OAuth 2.0</returns>
        public static Hashtable ObtainTokensFromAuthorizationCode(string authorizationCode, string clientId,
            string clientSecret, string redirectEndpoint, out int? errCode)
        {
            // When the endpoint is unknown, tokenUrl is null, and the result depends on how
            // HttpSupport.Post handles a null Uri.
            var tokenUrl = OAuth2Endpoints.OAuth2TokenUrl;

            // The body is form-encoded; the redirect is sent under the name "redirect_uris".
            var query = new Hashtable
            {
                {"code", authorizationCode},
                {"client_id", clientId},
                {"client_secret", clientSecret},
                {"grant_type", "authorization_code"},
                {"redirect_uris", redirectEndpoint}
            };

            string token;

            return JsonToHashTable(HttpSupport.Post(tokenUrl, HttpSupport.ParametersToUrlString(query), false, out token, out errCode));
        }

        /// <summary>
        /// Exchanges the given refresh token for a token of the requested scope.
        /// This method will block on a network call to the online OAuth service.
        /// </summary>
        /// <param name="refreshToken">valid refresh token</param>
        /// <param name="clientId">OAuth 2.0 client_id string obtained through product registration</param>
        /// <param name="clientSecret">OAuth 2.0 client_secret string obtained through product registration</param>
        /// <param name="scope">represents identity information level required from the OAuth service</param>
        /// <param name="errCode">error code returned, -1 in case of exceptions, 0 no error</param>
        /// <returns>Key/Value pair containing the token response</returns>
        internal static Hashtable ObtainScopeTokenFromRefreshToken(string refreshToken, string clientId,
            string clientSecret, string scope, out int? errCode)
        {
            var tokenUrl = OAuth2Endpoints.OAuth2TokenUrl;

            var query = new Hashtable
            {
                {"grant_type", "refresh_token"},
                {"refresh_token", refreshToken},
                {"client_id", clientId},
                {"client_secret", clientSecret},
                {"scope", scope}
            };

            string token;

            return JsonToHashTable(HttpSupport.Post(tokenUrl, HttpSupport.ParametersToUrlString(query), false, out token, out errCode));
        }

        /// <summary>
        /// Exchanges the given access token for user basic information match based on the provided access token.
        /// This method will block on a network call to the online OAuth service.
        /// </summary>
        /// <param name="accessToken">valid acces token URL</param>
        /// <param name="errCode"></param>
        /// <returns>Key/Value pair on user information</returns>
        public static Hashtable GetUserBasicInfoFromAccessToken(string accessToken, out int? errCode)
        {
            // The routing client key is passed with the request alongside the bearer token.
            return JsonToHashTable(GetWebResourceFromAccessToken(OAuth2Endpoints.UserInformationUrl, accessToken, DefaultRoutingServiceClientKey, out errCode));
        }
        public static string GetWebResourceFromAccessToken(Uri url, string accessToken, string routingServiceClientKey, out int? errCode)
        {
            // A null URL gives an empty string and error code 0, which the JSON helper turns into
            // an empty table.
            if (url == null)
            {
                errCode = 0;
                return string.Empty;
            }
            string msg;

            return HttpSupport.GetWithHeader(url,
                "Authorization", "Bearer " + accessToken,
                routingServiceClientKey, out msg, out errCode);
        }

        /// <summary>
        /// Returns UserCredentials given the information from the online OAuth service that matches provided
        /// access token. This is a helper method that converst the hash table into strong type.
        /// </summary>
        /// <param name="userInfo">hash table containing information from authenticated OAuth session</param>
        /// <param name="userCredentials">UserCredentials object to be populated with the user info</param>
        public static void InitUserCredentials(Hashtable userInfo, UserCredentials userCredentials)
        {
            if (userInfo == null || userInfo.Count == 0 || userCredentials == null)
                return;

            foreach (string key in userInfo.Keys)
            {
                // The cast assumes every value is a string; a nested JSON object or a number would
                // throw InvalidCastException.
                var value = (string) userInfo[key];
                switch (key)
                {
                    case UserInfoFields.Alias:
                        userCredentials.AliasName = value;
                        break;
                    case UserInfoFields.CompanyName:
                        userCredentials.CompanyName = value;
                        break;
                    case UserInfoFields.Email:
                        userCredentials.Email = value;
                        break;
                    case UserInfoFields.FamilyName:
                        userCredentials.FamilyName = value;
                        break;
                    case UserInfoFields.GivenName:
                        userCredentials.GivenName = value;
                        break;
                    case UserInfoFields.JobTitle:
                        userCredentials.JobTitle = value;
                        break;
                    case UserInfoFields.PrimaryAddressId:
                        userCredentials.PrimaryAddressId = value;
                        break;
                    case UserInfoFields.ProfileId:
                        userCredentials.ProfileId = value;
                        break;
                    // The OpenID "sub" claim becomes UserIdentifier; keys that match no case are
                    // ignored.
                    case UserInfoFields.Sub:
                        userCredentials.UserIdentifier = value;
                        break;
                }
            }
        }

        #region Helpers and query

        /// <summary>
        /// This is the user agent value that must be prepended to the service calls
        /// from all clients
        /// </summary>
        public static string UserAgentValue => HttpSupport.UserAgentValue;

        /// <summary>
        /// Get the redirect endpoint defined by the OAuth service
        /// </summary>
        public static Uri DefaultRedirectEndpoint => OAuth2Endpoints.DefaultRedirectEndpoint;

        /// <summary>
        /// Get the redirect endpoint defined by the OAuth service for logout webpage
        /// </summary>
        public static Uri LogoutRedirectEndpoint => OAuth2Endpoints.UserLogoutRedirectUrl;

        /// <summary>
        /// Indicates whether the OAuth endpoint was obtained from the routing service. Otherwise users can not be registered properly.
        /// </summary>
        public static bool IsOAuthEndpointReady => OAuth2Endpoints.OAuth2TokenUrl != null;

        public static string DefaultRoutingServiceClientKey => OAuth2Endpoints.RoutingServiceClientKey;
        
        /// <summary>
        /// Converts json text input into a Hashtable
        /// </summary>
        /// <param name="jsonText">string param for json text</param>
        /// <returns></returns>
        private static Hashtable JsonToHashTable(string jsonText)
        {
            // Null and malformed JSON both give an empty table, so the caller cannot tell them
            // apart from an empty object.
            if (jsonText == null)
                return new Hashtable();

            try
            {
                return JsonConvert.DeserializeObject<Hashtable>(jsonText) ?? new Hashtable();
            }
            catch
            {
                return new Hashtable();
            }
        }
        #endregion End of helpers
    }

    /// <summary>
    /// The strings used to access fields in OAuthUserInfo
    /// defined here primarily for ease of debugging, not
    /// for external use.
    /// </summary>
    internal class UserInfoFields
    {
        /// <summary>
        /// The user email
        /// </summary>
        internal const string Email = @"email";

        /// <summary>
        /// The user alias
        /// </summary>
        internal const string Alias = @"alias";

        /// <summary>
        /// The user company name
        /// </summary>
        internal const string CompanyName = @"company_name";

        /// <summary>
        /// The user given name
        /// </summary>
        internal const string GivenName = @"given_name";

        /// <summary>
        /// The user address
        /// </summary>
        internal const string PrimaryAddressId = @"primary_address_id";

        /// <summary>
        /// The user job title
        /// </summary>
        internal const string JobTitle = @"job_title";

        /// <summary>
        /// The user family name
        /// </summary>
        internal const string FamilyName = @"family_name";

        /// <summary>
        /// The user profile ID
        /// </summary>
        internal const string ProfileId = @"profile_id";

        /// <summary>
        /// The user subject identifier, stored as the user identifier of the credentials.
        /// </summary>
        internal const string Sub = @"sub";
    }
}
