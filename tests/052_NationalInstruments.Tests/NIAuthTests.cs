/*
 * Tests the sign-in session helpers: opening a session with credentials, closing it, querying its
 * cookie and details, and logging out. Tests that need controlled server answers replace the
 * helpers' private static session factory, through reflection, with one that returns a
 * FakeSession, and Dispose sets that factory back to null after every test. Results come back
 * through out parameters, and the tests match the Source text of each error exactly.
 */
using System;
using System.Net;
using System.Reflection;
using NationalInstruments.LabVIEW.ExecutionFramework;
using ni.auth.client;
using Xunit;

namespace NationalInstruments.LabVIEW.CoreRuntime.Tests
{
    /// <summary>
    /// A session whose server answers are set by the test.
    /// </summary>
    internal class FakeSession : INIAuthSession, INIAuthSessionOperations
    {
        /// <summary>
        /// Both defaults answer OK with no error, so a test replaces only the answer it wants to
        /// vary; a null login answer is reported as a cancelled login.
        /// </summary>
        public Func<LoginCompletedEventArgs> LoginAnswer = () => new LoginCompletedEventArgs(HttpStatusCode.OK, null);
        public Func<LogoutCompletedEventArgs> LogoutAnswer = () => new LogoutCompletedEventArgs(HttpStatusCode.OK, null);
        /// <summary>
        /// Set by ClearSession so tests can check that a failed login or a close discarded the
        /// session.
        /// </summary>
        public bool Cleared;

        public string Username { get; set; }
        public string SessionCookie { get; set; }
        public string[] Permissions { get; set; }
        public bool IsLoggedIn { get; set; }

        public LoginCompletedEventArgs Login(RunContext runContext, string username, string password, bool forceRelogin)
        {
            // Only an OK answer with no error marks the fake as signed in; any other answer leaves
            // Username and IsLoggedIn unchanged.
            var answer = LoginAnswer();
            if (answer != null && answer.Code == HttpStatusCode.OK && answer.Error == null)
            {
                Username = username;
                IsLoggedIn = true;
            }
            return answer;
        }

        public LogoutCompletedEventArgs Logout(RunContext runContext)
        {
            return LogoutAnswer();
        }

        /// <summary>
        /// Also resets IsLoggedIn, so a cleared fake no longer reads as logged in.
        /// </summary>
        public void ClearSession()
        {
            Cleared = true;
            IsLoggedIn = false;
        }
    }

    public class NIAuthTests : IDisposable
    {
        /// <summary>
        /// The factory property is not public, so it is reached by reflection; setting it makes the
        /// open helper obtain its session from the given function.
        /// </summary>
        private static readonly PropertyInfo SessionCreator =
            typeof(NIAuthHelpers).GetProperty("SessionCreator", BindingFlags.Static | BindingFlags.NonPublic);

        public NIAuthTests()
        {
            // The VIs run inside a VI's run, as the compiled code calls them.
            ExecutionContextManager.PrepareForTopLevelRun(new RunContext(null));
        }

        public void Dispose()
        {
            // Setting the factory back to null keeps this test's fake out of a later test that
            // expects a real NIAuthSession.
            SessionCreator.SetValue(null, null);
        }

        private static FakeSession UseFake()
        {
            var fake = new FakeSession();
            // Every URI maps to the same fake, so repeated opens within one test reuse it together
            // with its changed answers.
            SessionCreator.SetValue(null, (Func<Uri, INIAuthSession>)(uri => fake));
            return fake;
        }

        private static Error Open(string uri, out INIAuthSession session)
        {
            Error errorOut;
            bool cancelled;
            // Passes no incoming error and fixed credentials; every call made through this helper
            // must also report that it was not cancelled.
            NIAuthHelpers.OpenNIAuthSession(uri, null, "user", "secret", null, null, out session, out errorOut, out cancelled);
            Assert.False(cancelled);
            return errorOut;
        }

        [Fact]
        public void OpenSession_WithCredentials_IsRefusedWithoutASignInService()
        {
            INIAuthSession session;
            // No factory is set here, so a real NIAuthSession is built; its login is refused as
            // invalid credentials with code 1, and the session is still returned but not logged
            // in.
            var error = Open("http://localhost:8080/", out session);

            Assert.IsType<NIAuthSession>(session);
            Assert.True(error.Status);
            Assert.Equal(1, error.Code);
            Assert.Equal("NI Auth: Invalid username or password.", error.Source);
            Assert.False(session.IsLoggedIn);
        }

        [Fact]
        public void OpenSession_RejectsAMissingOrMalformedUri_AndForwardsAnIncomingError()
        {
            INIAuthSession session;
            // An empty URI yields no session at all, while a scheme with no host fails the format
            // check.
            Assert.Equal("Open NI Auth Session: Server URI is missing. URI Example: 'http://machinename:port/'", Open("", out session).Source);
            Assert.Null(session);
            Assert.StartsWith("Open NI Auth Session: Invalid server URI format.", Open("http://", out session).Source);

            var incoming = new Error(true, 42, "upstream");
            Error errorOut;
            bool cancelled;
            // An incoming error with Status set is handed back as the very same instance, and no
            // session is created.
            NIAuthHelpers.OpenNIAuthSession("http://localhost/", incoming, "user", "secret", null, null, out session, out errorOut, out cancelled);
            Assert.Same(incoming, errorOut);
            Assert.Null(session);
        }

        [Fact]
        public void OpenSession_ReportsEachLoginOutcome_AndKeepsOnlyASuccessfulSession()
        {
            var fake = UseFake();
            INIAuthSession session;

            // A successful login returns the fake itself, logged in and not cleared.
            var error = Open("http://localhost/", out session);
            Assert.False(error.Status);
            Assert.Same(fake, session);
            Assert.True(fake.IsLoggedIn);
            Assert.False(fake.Cleared);

            // Each later open reuses the fake with a new answer: null is reported as cancelled and
            // clears the session, a non-OK code is reported with its HTTP number, and an OK code
            // that carries an exception appends the exception text after a newline.
            fake.LoginAnswer = () => null;
            Assert.Equal("NI Auth: Login was cancelled.", Open("http://localhost/", out session).Source);
            Assert.True(fake.Cleared);

            fake.LoginAnswer = () => new LoginCompletedEventArgs(HttpStatusCode.InternalServerError, null);
            Assert.Equal("NI Auth: Login error. (HTTP 500)", Open("http://localhost/", out session).Source);

            var failure = new WebException("down");
            fake.LoginAnswer = () => new LoginCompletedEventArgs(HttpStatusCode.OK, failure);
            Assert.Equal("NI Auth: Login error.\n" + failure, Open("http://localhost/", out session).Source);
        }

        [Fact]
        public void CloseSession_LogsOut_ReturnsThePermissions_AndClearsTheSession()
        {
            // Logged in with permissions set, so the close logs out through the default OK answer,
            // hands back the permissions and clears the session.
            var fake = new FakeSession { IsLoggedIn = true, Permissions = new[] { "read", "write" } };
            string[] permissions;
            Error errorOut;

            NIAuthHelpers.CloseNIAuthSession(fake, null, out permissions, out errorOut);

            Assert.False(errorOut.Status);
            Assert.Equal(new[] { "read", "write" }, permissions);
            Assert.True(fake.Cleared);
        }

        [Fact]
        public void CloseSession_ReportsAFailedOrCancelledLogout_AndStillClearsTheSession()
        {
            // BadGateway appears in the message as its numeric code, 502, and the session is
            // cleared despite the failed logout.
            var fake = new FakeSession { IsLoggedIn = true, LogoutAnswer = () => new LogoutCompletedEventArgs(HttpStatusCode.BadGateway, null) };
            string[] permissions;
            Error errorOut;
            NIAuthHelpers.CloseNIAuthSession(fake, null, out permissions, out errorOut);
            Assert.Equal("Close NI Auth Session: Server error on logout: HTTP 502.", errorOut.Source);
            Assert.True(fake.Cleared);

            fake = new FakeSession { IsLoggedIn = true, LogoutAnswer = () => null };
            NIAuthHelpers.CloseNIAuthSession(fake, null, out permissions, out errorOut);
            Assert.Equal("Close NI Auth Session: Operation cancelled.", errorOut.Source);

            // A fresh fake is not logged in, so the close stops at the initialization check and
            // returns an empty permission array rather than null.
            NIAuthHelpers.CloseNIAuthSession(new FakeSession(), null, out permissions, out errorOut);
            Assert.Equal("Close NI Auth Session: Session not initialized.", errorOut.Source);
            Assert.Empty(permissions);
        }

        [Fact]
        public void SessionQueries_NeedAnInitializedSession()
        {
            INIAuthSession sessionOut;
            Error errorOut;
            string cookie, username;
            string[] permissions;

            // A null session and a session with nothing set produce different messages; a fake
            // with only SessionCookie set, never logged in, passes and returns that cookie.
            NIAuthHelpers.GetNIAuthSessionCookie(null, null, out sessionOut, out errorOut, out cookie);
            Assert.Equal("Get NI Auth Session Cookie: No session specified.", errorOut.Source);
            NIAuthHelpers.GetNIAuthSessionCookie(new FakeSession(), null, out sessionOut, out errorOut, out cookie);
            Assert.Equal("Get NI Auth Session Cookie: Session not initialized.", errorOut.Source);
            NIAuthHelpers.GetNIAuthSessionCookie(new FakeSession { SessionCookie = "id=7" }, null, out sessionOut, out errorOut, out cookie);
            Assert.False(errorOut.Status);
            Assert.Equal("id=7", cookie);

            // A username alone is reported as not initialized, while a username together with
            // permissions passes and returns both.
            NIAuthHelpers.GetNIAuthSessionDetails(new FakeSession { Username = "user" }, null, out sessionOut, out errorOut, out username, out permissions);
            Assert.Equal("Get NI Auth Session Details: Session not initialized.", errorOut.Source);
            NIAuthHelpers.GetNIAuthSessionDetails(new FakeSession { Username = "user", Permissions = new[] { "read" } }, null, out sessionOut, out errorOut, out username, out permissions);
            Assert.Equal("user", username);
            Assert.Equal(new[] { "read" }, permissions);

            NIAuthHelpers.RenewNIAuthSession(new FakeSession(), null, out sessionOut, out errorOut);
            Assert.Equal("Renew NI Auth Session: Session not initialized.", errorOut.Source);
        }

        [Fact]
        public void Logout_OfASessionThatIsNotLoggedIn_SucceedsWithoutTheServer()
        {
            var session = new NIAuthSession(new Uri("http://localhost/"));
            // A fresh session that never logged in answers its logout with OK, no error and no
            // cookie.
            var result = ((INIAuthSessionOperations)session).Logout(ExecutionContextManager.GetCurrentRunContext());

            Assert.Equal(HttpStatusCode.OK, result.Code);
            Assert.Null(result.Error);
            Assert.Null(session.SessionCookie);
        }
    }
}
