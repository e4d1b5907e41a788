/*
 * Drives AuthServiceClient sign-in and sign-out against ServicesServer. Each test checks the
 * ServiceState left behind and the requests the server recorded, and the last test parses a full
 * session status document without a server. In the remember-me test the order of calls matters:
 * the first sign-in asks for a remember-me token. After that, a sign-in with the state's stored
 * credentials goes to the remember-me login route, and sign-out deletes the remember-me token.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.Web.RalmeMex;
using NationalInstruments.Web.RalmeMex.Auth;
using NationalInstruments.Web.RalmeMex.Base;
using Xunit;

namespace NationalInstruments.Web.Tests
{
    /// <summary>
    /// Sign-in and sign-out through AuthServiceClient, as the sign-in dialog and the title bar call it.
    /// </summary>
    public class SignInTests
    {
        [Fact]
        public void SignInSendsTheUserAndClientIdAndKeepsTheSession()
        {
            using (var server = new ServicesServer())
            {
                var state = server.NewState();
                var credentials = Credentials.CreateFromUsernamePassword("ann", "pw");

                // Passing false asks for a plain sign-in, so the request goes to /auth/login. The
                // remember-me test passes true and is sent to /auth/rememberme.
                var reply = Calls.Complete<Session>(cb => new AuthServiceClient(state).LoginAsync(credentials, false, null, cb));

                Assert.Null(reply.Item2);
                Assert.Equal("token-1", reply.Item1.AuthToken);
                Assert.Equal("ann", reply.Item1.UserDetails.Username);
                Assert.Same(reply.Item1, state.Session);
                Assert.True(state.IsLoggedIn);
                Assert.Same(credentials, state.Credentials);
                // The directory is read before any sign-in request.
                Assert.Equal("GET /services.xml", server.Requests[0].Route);
                var login = server.RequestsTo("POST /auth/login").Single();
                Assert.Equal("test-client", login.Header("x-ni-client-id"));
                Assert.Equal(ServicesServer.Basic("ann", "pw"), login.Header("x-ni-auth"));
            }
        }

        [Fact]
        public void RememberMeTokenReplacesThePasswordForTheNextSignInAndSignOut()
        {
            using (var server = new ServicesServer())
            {
                var state = server.NewState();
                var first = Calls.Complete<Session>(cb => new AuthServiceClient(state).LoginAsync(
                    Credentials.CreateFromUsernamePassword("ann", "pw"), true, null, cb));
                Assert.Equal("remember-1", first.Item1.RememberMeToken);
                Assert.Single(server.RequestsTo("POST /auth/rememberme"));

                // Clearing only the session keeps the stored credentials. The next sign-in then
                // goes to the remember-1 login route and sends no x-ni-auth header.
                state.Session = null;
                var again = Calls.Complete<Session>(cb => new AuthServiceClient(state).LoginAsync(state.Credentials, false, null, cb));
                Assert.Null(again.Item2);
                Assert.Null(server.RequestsTo("POST /auth/rememberme/remember-1/login").Single().Header("x-ni-auth"));

                var signOut = Calls.Complete<bool>(cb => new AuthServiceClient(state).LogoutAsync(null, cb));
                Assert.True(signOut.Item1);
                Assert.Single(server.RequestsTo("DELETE /auth/rememberme/remember-1"));
            }
        }

        [Fact]
        public void RefusedAndExpiredSignInsAreToldApart()
        {
            using (var server = new ServicesServer())
            {
                var state = server.NewState();
                // The password wrong is refused with 401 and subcode 0, which maps to
                // InvalidUserNameOrPassword. The old remember-me token gets subcode 2, which maps
                // to ExpiredSession.
                var refused = Calls.Complete<Session>(cb => new AuthServiceClient(state).LoginAsync(
                    Credentials.CreateFromUsernamePassword("ann", "wrong"), false, null, cb));
                var expired = Calls.Complete<Session>(cb => new AuthServiceClient(state).LoginAsync(
                    Credentials.CreateFromRememberMeToken("old"), true, null, cb));

                Assert.Null(refused.Item1);
                Assert.Equal(ErrorCode.InvalidUserNameOrPassword, Calls.Code(refused.Item2));
                Assert.Equal(ErrorCode.ExpiredSession, Calls.Code(expired.Item2));
                Assert.False(state.IsLoggedIn);
                // Neither failure leaves a session or credentials in the state.
                Assert.Null(state.Credentials);
            }
        }

        [Fact]
        public void SignOutDeletesTheTokenAndClearsTheStateEvenWhenTheServerFails()
        {
            using (var server = new ServicesServer())
            {
                var state = server.NewState();
                var client = new AuthServiceClient(state);
                Calls.Complete<Session>(cb => client.LoginAsync(Credentials.CreateFromUsernamePassword("ann", "pw"), false, null, cb));

                var signOut = Calls.Complete<bool>(cb => client.LogoutAsync(null, cb));
                Assert.True(signOut.Item1);
                var delete = server.RequestsTo("DELETE /auth/login/token-1").Single();
                // The request came over the wire as POST but was recorded under the DELETE route,
                // so it carried a method override header.
                Assert.Equal("POST", delete.WireMethod);
                // Calling the token's delete route removed token-1 from the accepted set.
                Assert.Empty(server.ValidTokens);
                Assert.Null(state.Session);
                Assert.Null(state.Credentials);

                Calls.Complete<Session>(cb => client.LoginAsync(Credentials.CreateFromUsernamePassword("ann", "pw"), false, null, cb));
                // Replacing the second token's delete route with a 500 makes sign-out report
                // InternalError. The session is still cleared.
                server.Routes["DELETE /auth/login/token-2"] = r => ServicesServer.Reply.Status(500, 0);
                var failed = Calls.Complete<bool>(cb => client.LogoutAsync(null, cb));
                Assert.False(failed.Item1);
                Assert.Equal(ErrorCode.InternalError, Calls.Code(failed.Item2));
                Assert.Null(state.Session);

                // With no session left, a further sign-out reports true without sending any
                // request.
                var requests = server.Requests.Count;
                Assert.True(Calls.Complete<bool>(cb => client.LogoutAsync(null, cb)).Item1);
                Assert.Equal(requests, server.Requests.Count);
            }
        }

        [Fact]
        public void FullSessionStatusReplyGivesAccountsAndKeyWithUtcDates()
        {
            // The Key has one creation time with a UTC suffix and one expiration text that is not
            // a date.
            const string xml = "<AuthStatus><AuthToken>t</AuthToken><Secret>s</Secret><UserDetails><Username>ann</Username></UserDetails>" +
                "<Accounts><Account><AccountId>a1</AccountId></Account><Account><AccountId>a2</AccountId></Account></Accounts>" +
                "<Key><PublicKey>pub</PublicKey><PrivateKey>priv</PrivateKey><CreatedDate>2013-05-01 10:00:00 UTC</CreatedDate>" +
                "<ExpirationDate>not a date</ExpirationDate><Permissions><Permission><Type>TDC</Type><Resource>r</Resource></Permission></Permissions></Key></AuthStatus>";
            ServiceException error;
            // Deserializes straight from a stream, without a server; the out error is null when
            // parsing succeeds.
            var status = FenraRo.DeserializeXmlFromStream<SessionStatusXml>(new MemoryStream(Encoding.UTF8.GetBytes(xml)), out error);

            var session = status.ToSession();

            Assert.Null(error);
            Assert.Equal(new[] { "a1", "a2" }, session.Accounts.Select(a => a.AccountId));
            Assert.Equal("TDC", session.Key.Permissions.Single().PermissionType);
            Assert.Equal(new DateTimeOffset(2013, 5, 1, 10, 0, 0, TimeSpan.Zero), session.Key.CreatedDate);
            // The expiration text that does not parse becomes DateTimeOffset.MinValue rather than
            // an error.
            Assert.Equal(DateTimeOffset.MinValue, session.Key.ExpirationDate);
            // A status with no Accounts element gives an empty accounts collection, not null.
            Assert.Empty(new SessionStatusXml { UserDetails = new UserDetailsXml() }.ToSession().Accounts);
        }
    }
}
