/*
 * Exercises the sign-in client's static OAuth2Support and OAuth2Endpoints members against a
 * SignInServer started in each test, which plays the locator and the OAuth service on a loopback
 * port. Each test opens the server in a using block: its constructor points OAuth2Endpoints at the
 * locator and clears any cached base URL, and its Dispose clears both again. Assertions read the
 * client's return values and out error codes. The server's Requests list shows what was actually
 * sent: path, headers and the decoded form fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Xunit;

namespace NationalInstruments.UserAccount.Tests
{
    /// <summary>
    /// The endpoints, URLs and HTTP calls of the sign-in, against the service played on this machine.
    /// </summary>
    public class OAuth2SupportTests
    {
        [Fact]
        public void TheOAuthEndpointsComeFromTheFirstMatchingServiceOfTheLocator()
        {
            using (var server = new SignInServer())
            {
                Assert.True(OAuth2Support.IsOAuthEndpointReady);
                // The locator lists an older service id first and then two oauth2_svc services;
                // the expected URLs use OAuthBase, which is the base of the first oauth2_svc
                // entry, so the second entry is never used.
                Assert.Equal(new Uri(server.OAuthBase + "/token"), OAuth2Endpoints.OAuth2TokenUrl);
                Assert.Equal(new Uri(server.OAuthBase + "/authorized"), OAuth2Support.DefaultRedirectEndpoint);
                Assert.Equal(new Uri(server.OAuthBase + "/loggedout"), OAuth2Support.LogoutRedirectEndpoint);
                // Asked once, then cached.
                Assert.Single(server.Requests);
            }
        }

        [Fact]
        public void WithoutALocatorAnswerThereAreNoEndpoints()
        {
            using (var server = new SignInServer())
            {
                // The server answers 404 with an empty body for any path outside its switch, so
                // the locator lookup fails and no base URL is known.
                OAuth2Endpoints.RoutingServiceUrl = server.Url + "elsewhere/";

                Assert.False(OAuth2Support.IsOAuthEndpointReady);
                Assert.Null(OAuth2Support.DefaultRedirectEndpoint);
                // Every URL builder and HTTP call then gives a null or empty result; the calls
                // that take an errCode set it to 0, unlike the null of a success or the HTTP
                // status of a refusal in the tests below.
                Assert.Null(OAuth2Support.GetTheFormattedLogoutUrl("client", "session", "code", "en"));
                int? errCode;
                Assert.Empty(OAuth2Support.RegisterClient("code", "token", out errCode));
                Assert.Equal(0, errCode);
                Assert.Empty(OAuth2Support.GetUserBasicInfoFromAccessToken(SignInServer.GoodAccessToken, out errCode));
                Assert.Equal(0, errCode);
            }
        }

        [Fact]
        public void TheLoginAndLogoutUrlsCarryTheClientAndTheSession()
        {
            using (var server = new SignInServer())
            {
                // The null session leaves ni_session out of the query entirely.
                var login = OAuth2Support.GetTheFormattedLoginUrl("client 1", "openid profile", "code", null, "app", "en-US");
                Assert.StartsWith(server.OAuthBase + "/authorization?", login.ToString());
                var query = Parameters(login.Query);
                // Parameters does not URL-decode, so the space in each argument is compared in its
                // encoded '+' form.
                Assert.Equal("client+1", query["client_id"]);
                Assert.Equal("openid+profile", query["scope"]);
                Assert.Equal("code", query["response_type"]);
                Assert.Equal("app", query["initiator"]);
                Assert.False(query.ContainsKey("ni_session"));

                // With a session given, the login URL carries it as ni_session, as the logout URL
                // below does.
                login = OAuth2Support.GetTheFormattedLoginUrl("client", "openid", "token", "session", "app", "en");
                Assert.Equal("session", Parameters(login.Query)["ni_session"]);

                var logout = OAuth2Support.GetTheFormattedLogoutUrl("client", "session", "app", "en");
                Assert.StartsWith(server.OAuthBase + "/logout?", logout.ToString());
                Assert.Equal("session", Parameters(logout.Query)["ni_session"]);
            }
        }

        [Fact]
        public void TheRedirectTellsWhetherTheUserAuthorizedTheClient()
        {
            using (var server = new SignInServer())
            {
                var redirect = new Uri("http://localhost/app/redirect");
                string error;

                // A code on the expected redirect path counts as authorized; ni_session rides
                // along in the same query.
                Assert.True(OAuth2Support.IsAuthorized(new Uri("http://localhost/app/redirect?code=c1&ni_session=s1"), redirect, out error));
                // The service's own redirect endpoint is accepted too, and implicit grants answer after '#'.
                var values = new Dictionary<string, string>();
                // The parameters after '#' are read into the given dictionary, here
                // access_token=a1.
                Assert.True(OAuth2Support.IsAuthorizedWithParameter(new Uri(server.OAuthBase + "/authorized#access_token=a1&ni_session=s1"), redirect, values));
                Assert.Equal("a1", values["access_token"]);

                // An error parameter makes the result false and is passed out as it stands; a
                // different path or a null URI is refused as well.
                Assert.False(OAuth2Support.IsAuthorized(new Uri("http://localhost/app/redirect?error=access_denied"), redirect, out error));
                Assert.Equal("access_denied", error);
                Assert.False(OAuth2Support.IsAuthorized(new Uri("http://localhost/other?code=c1"), redirect, out error));
                Assert.False(OAuth2Support.IsAuthorized(null, redirect, out error));
            }
        }

        [Fact]
        public void AnAuthorizationCodeIsExchangedForTokens()
        {
            using (var server = new SignInServer())
            {
                int? errCode;
                // The server grants only when grant_type is authorization_code and the code is
                // GoodCode; a success leaves errCode null.
                var tokens = OAuth2Support.ObtainTokensFromAuthorizationCode(SignInServer.GoodCode, "client", "secret", "http://localhost/app", out errCode);

                Assert.Null(errCode);
                Assert.Equal(SignInServer.GoodRefreshToken, tokens["refresh_token"]);
                // The last request is the token POST; the server has already URL-decoded the form,
                // so the redirect URI is compared in plain form, under the key redirect_uris.
                var post = server.Requests.Last();
                Assert.Equal("application/x-www-form-urlencoded", post.Headers["Content-Type"]);
                Assert.Equal("YOUR_API_KEY", post.Headers["X-NI-API-KEY"]);
                Assert.Equal("authorization_code", post.Form["grant_type"]);
                Assert.Equal("http://localhost/app", post.Form["redirect_uris"]);
                Assert.Equal("secret", post.Form["client_secret"]);
            }
        }

        [Fact]
        public void ARefusedTokenRequestGivesTheStatusAndTheServiceError()
        {
            using (var server = new SignInServer())
            {
                int? errCode;
                // An unknown refresh token draws 400 with invalid_grant: errCode carries the HTTP
                // status and the answer keeps the JSON error member.
                var answer = OAuth2Support.ObtainScopeTokenFromRefreshToken("stale", "client", "secret", "openid", out errCode);
                Assert.Equal(400, errCode);
                Assert.Equal("invalid_grant", answer["error"]);

                // The server checks client_id before the grant, so the revoked client is refused
                // with 401 even with the good refresh token.
                answer = OAuth2Support.ObtainScopeTokenFromRefreshToken(SignInServer.GoodRefreshToken, "revoked", "secret", "openid", out errCode);
                Assert.Equal(401, errCode);
                Assert.Equal("invalid_client", answer["error"]);
            }
        }

        [Fact]
        public void AnUnreachableServiceGivesTheConnectionStatus()
        {
            using (new SignInServer())
            {
                // Port 0 makes the OS pick a free loopback port; stopping the listener at once
                // leaves nothing listening there, and BaseUrl, set directly, points the client at
                // that port without the locator.
                var socket = new TcpListener(IPAddress.Loopback, 0);
                socket.Start();
                var port = ((IPEndPoint)socket.LocalEndpoint).Port;
                socket.Stop();
                OAuth2Endpoints.BaseUrl = "http://localhost:" + port + "/oauth2";

                int? errCode;
                Assert.Empty(OAuth2Support.ObtainScopeTokenFromRefreshToken(SignInServer.GoodRefreshToken, "client", "secret", "openid", out errCode));
                // With no HTTP answer, errCode holds the WebExceptionStatus value as an int
                // instead of a status code, for both the token call and the user-info call.
                Assert.Equal((int)WebExceptionStatus.ConnectFailure, errCode);
                Assert.Empty(OAuth2Support.GetUserBasicInfoFromAccessToken(SignInServer.GoodAccessToken, out errCode));
                Assert.Equal((int)WebExceptionStatus.ConnectFailure, errCode);
            }
        }

        [Fact]
        public void TheUserInfoOfAnAccessTokenFillsTheCredentials()
        {
            using (var server = new SignInServer())
            {
                int? errCode;
                var info = OAuth2Support.GetUserBasicInfoFromAccessToken(SignInServer.GoodAccessToken, out errCode);
                Assert.Null(errCode);
                // The user-info call sends the routing service client key as its X-NI-API-KEY
                // header.
                Assert.Equal(OAuth2Endpoints.RoutingServiceClientKey, server.Requests.Last().Headers["X-NI-API-KEY"]);

                var credentials = new UserCredentials();
                // The sub, email, given_name and family_name members of the answer land in
                // UserIdentifier, Email, GivenName and FamilyName.
                OAuth2Support.InitUserCredentials(info, credentials);
                Assert.Equal("u1", credentials.UserIdentifier);
                Assert.Equal("ann@example.com", credentials.Email);
                Assert.Equal("Ann", credentials.GivenName);
                Assert.Equal("Lee", credentials.FamilyName);

                // Any bearer token other than GoodAccessToken gets 401, and the invalid_token
                // error shows up in the returned dictionary.
                info = OAuth2Support.GetUserBasicInfoFromAccessToken("expired", out errCode);
                Assert.Equal(401, errCode);
                Assert.Equal("invalid_token", info["error"]);
            }
        }

        /// <summary>
        /// Splits a query into name and value pairs after dropping a leading '?', without decoding;
        /// every pair needs an '=' and each name may occur only once, or the indexing or
        /// ToDictionary throws.
        /// </summary>
        private static Dictionary<string, string> Parameters(string query)
        {
            return query.TrimStart('?').Split('&').Select(pair => pair.Split('=')).ToDictionary(pair => pair[0], pair => pair[1]);
        }
    }
}
