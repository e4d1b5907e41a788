/*
 * Tests drive LoginWindowModel through ProcessState and GetNextState against SignInServer, a local
 * service that lives for each using block. The Model helper sets the client code and scopes, turns
 * on IsTesting and appends every state the model reports to _states, so a test can compare the
 * whole sequence. Query reads a URL's parameters into a dictionary. A client with a ClientId and
 * secret is sent into the authorization code flow. One without them first gets a token flow under
 * a fixed client id. GetNextState is tested for the choice made before any window appears.
 */
using System;
using System.Collections.Generic;
using Xunit;

namespace NationalInstruments.UserAccount.Tests
{
    /// <summary>
    /// The sign-in window's model: what it decides before showing the window, and the OAuth 2.0 flow that the page's
    /// answers drive, against the service played on this machine. (No account manager: the paths followed here
    /// don't reach it.)
    /// </summary>
    public class LoginWindowModelTests
    {
        /// <summary>
        /// Each test starts with an empty list because xUnit makes a new instance per test.
        /// </summary>
        private readonly List<LoginWindowState> _states = new List<LoginWindowState>();

        private LoginWindowModel Model(OAuth2Credentials credentials)
        {
            // The passed credentials object is changed and kept by the model, so tests later read
            // the model's results from it.
            credentials.ClientCode = "app";
            credentials.AllRequiredScopes = "openid profile";
            credentials.RequiredScopeForAccessToken = "openid";
            var model = new LoginWindowModel(null) { IsTesting = true, Credentials = credentials, Locale = "en" };
            model.LoginModelStateChanged += (sender, state) => _states.Add(state);
            return model;
        }

        private static Dictionary<string, string> Query(Uri url)
        {
            var values = new Dictionary<string, string>();
            // The same URL goes in both arguments; the dictionary receives its parameters by name.
            OAuth2Support.IsAuthorizedWithParameter(url, url, values);
            return values;
        }

        [Fact]
        public void ARegisteredClientSignsInWithAnAuthorizationCode()
        {
            using (var server = new SignInServer())
            {
                var credentials = new OAuth2Credentials { ClientId = "client", ClientSecret = "secret" };
                var model = Model(credentials);

                // Preparing the sign-in reports only Login and builds SourceUrl for the page.
                model.ProcessState(LoginWindowState.ReadyForLogin);
                Assert.Equal(new[] { LoginWindowState.Login }, _states.ToArray());
                // A registered client gets the code response type under its own id.
                Assert.Equal("code", Query(model.SourceUrl)["response_type"]);
                Assert.Equal("client", Query(model.SourceUrl)["client_id"]);
                // The page must come back to the server's authorized path.
                Assert.Equal(new Uri(server.OAuthBase + "/authorized"), model.RedirectEndpoint);

                // The page was redirected with the code.
                model.AuthorizedEndpoint = new Uri(model.RedirectEndpoint + "?code=" + SignInServer.GoodCode + "&ni_session=s1");
                // With a code and a session, the model reports WaitingView, then CloseView. It
                // also stores the access token, the refresh token and the session as MasterToken.
                model.ProcessState(LoginWindowState.LoggedIn);

                Assert.Equal(new[] { LoginWindowState.Login, LoginWindowState.WaitingView, LoginWindowState.CloseView }, _states.ToArray());
                Assert.True(credentials.IsValid);
                Assert.Equal("token for openid", credentials.AccessToken);
                Assert.Equal(SignInServer.GoodRefreshToken, credentials.RefreshToken);
                Assert.Equal("s1", credentials.MasterToken);
            }
        }

        [Fact]
        public void ACodeWithoutASessionEndsInAServerError()
        {
            using (new SignInServer())
            {
                var credentials = new OAuth2Credentials { ClientId = "client", ClientSecret = "secret" };
                var model = Model(credentials);
                model.ProcessState(LoginWindowState.ReadyForLogin);

                // The redirect carries a good code but no ni_session parameter.
                model.AuthorizedEndpoint = new Uri(model.RedirectEndpoint + "?code=" + SignInServer.GoodCode);
                model.ProcessState(LoginWindowState.LoggedIn);

                // Only the last state is checked; the credentials stay invalid.
                Assert.Equal(LoginWindowState.ServerSideError, _states[_states.Count - 1]);
                Assert.False(credentials.IsValid);
            }
        }

        [Fact]
        public void AnUnregisteredClientFirstSignsInForItsRegistration()
        {
            using (new SignInServer())
            {
                var model = Model(new OAuth2Credentials());

                model.ProcessState(LoginWindowState.ReadyForLogin);
                // An unregistered client gets the token response type and the fixed registration
                // id.
                Assert.Equal("token", Query(model.SourceUrl)["response_type"]);
                Assert.Equal("BootstrapNG1", Query(model.SourceUrl)["client_id"]);

                // A registration answer without the session can't register the client.
                model.AuthorizedEndpoint = new Uri(model.RedirectEndpoint + "#access_token=a1");
                // The failure shows as ServerSideError right after WaitingView.
                model.ProcessState(LoginWindowState.LoggedIn);
                Assert.Equal(new[] { LoginWindowState.Login, LoginWindowState.WaitingView, LoginWindowState.ServerSideError }, _states.ToArray());
            }
        }

        [Fact]
        public void ARefusedCodeOrAMissingServiceEndsInAServerError()
        {
            using (var server = new SignInServer())
            {
                var credentials = new OAuth2Credentials { ClientId = "client", ClientSecret = "secret" };
                var model = Model(credentials);
                model.ProcessState(LoginWindowState.ReadyForLogin);
                // The server refuses a code of "used", so the exchange fails even though a session
                // is present.
                model.AuthorizedEndpoint = new Uri(model.RedirectEndpoint + "?code=used&ni_session=s1");
                model.ProcessState(LoginWindowState.LoggedIn);
                Assert.Equal(LoginWindowState.ServerSideError, _states[_states.Count - 1]);
                Assert.False(credentials.IsValid);

                // A page that says the client is unknown starts the registration over.
                model.ProcessState(LoginWindowState.ReadyForLogin);
                // InvalidClient switches SourceUrl to the registration client id even though this
                // client has an id.
                model.ProcessState(LoginWindowState.InvalidClient);
                Assert.Equal("BootstrapNG1", Query(model.SourceUrl)["client_id"]);

                // The routing URL points at a path the server doesn't serve, and BaseUrl is
                // cleared.
                OAuth2Endpoints.RoutingServiceUrl = server.Url + "elsewhere/";
                OAuth2Endpoints.BaseUrl = null;
                // Clearing the list leaves only the new model's states to check.
                _states.Clear();
                Model(new OAuth2Credentials()).ProcessState(LoginWindowState.ReadyForLogin);
                // The failure is reported at once, with no Login state before it.
                Assert.Equal(new[] { LoginWindowState.ServerSideError }, _states.ToArray());
            }
        }

        [Fact]
        public void BeforeTheWindowTheModelChoosesUseLoginUserInfoOrAConnectionError()
        {
            using (new SignInServer())
            {
                // Each case builds a fresh model and returns GetNextState, with IsForceLogin and
                // the internet check set per case.
                Func<bool, bool, OAuth2Credentials, LoginWindowState> next = (forced, online, credentials) =>
                {
                    var model = Model(credentials);
                    model.IsForceLogin = forced;
                    model.InternetAccessibleForTesting = online;
                    // Offline, a ValidateDate up to 7 days back is accepted.
                    model.MaxOfflineDays = 7;
                    return model.GetNextState();
                };

                // Unforced and online, empty credentials go straight to use.
                Assert.Equal(LoginWindowState.ReadyForUse, next(false, true, new OAuth2Credentials()));
                // Forced and offline, with no refresh token, the result is InternetError.
                Assert.Equal(LoginWindowState.InternetError, next(true, false, new OAuth2Credentials()));

                // Offline, a sign-in within the last MaxOfflineDays is enough.
                Assert.Equal(LoginWindowState.ReadyForUse, next(true, false, new OAuth2Credentials { RefreshToken = "rt", ValidateDate = DateTime.Now.AddDays(-6) }));
                // 8 days back is beyond the 7 allowed, whereas 6 days back passed.
                Assert.Equal(LoginWindowState.InternetError, next(true, false, new OAuth2Credentials { RefreshToken = "rt", ValidateDate = DateTime.Now.AddDays(-8) }));

                // Online, the refresh token is tried.
                var valid = new OAuth2Credentials { ClientId = "client", ClientSecret = "secret", RefreshToken = SignInServer.GoodRefreshToken, IsValid = true };
                // A good refresh token online brings a new access token and resets ValidateDate to
                // now.
                Assert.Equal(LoginWindowState.ReadyForUse, next(true, true, valid));
                Assert.Equal("token for openid", valid.AccessToken);
                Assert.True(DateTime.Now - valid.ValidateDate < TimeSpan.FromMinutes(1));

                var stale = new OAuth2Credentials { ClientId = "client", ClientSecret = "secret", RefreshToken = "stale", IsValid = true };
                // A refused refresh token marks the credentials invalid, empties the token and
                // asks for a login.
                Assert.Equal(LoginWindowState.ReadyForLogin, next(true, true, stale));
                Assert.False(stale.IsValid);
                Assert.Equal(string.Empty, stale.RefreshToken);

                // Unforced, a failed refresh asks for a login only while a session exists; a revoked client is forgotten.
                var revoked = new OAuth2Credentials { ClientId = "revoked", ClientSecret = "secret", RefreshToken = SignInServer.GoodRefreshToken, IsValid = true };
                // For a revoked client, the id and secret are emptied, yet without a session an
                // unforced check still allows use.
                Assert.Equal(LoginWindowState.ReadyForUse, next(false, true, revoked));
                Assert.Equal(string.Empty, revoked.ClientId);
                Assert.Equal(string.Empty, revoked.ClientSecret);
                var withSession = new OAuth2Credentials { ClientId = "client", ClientSecret = "secret", RefreshToken = "stale", IsValid = true, MasterToken = "s1" };
                // The same failed refresh with a MasterToken present asks for a login.
                Assert.Equal(LoginWindowState.ReadyForLogin, next(false, true, withSession));
            }
        }
    }
}
