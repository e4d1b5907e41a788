/*
 * Offers static operations, marked as VIs by their attributes, that open, renew, close and inspect
 * an NI Auth login session. Each one follows the same error-cluster rule: it sets every output to
 * a default first, returns an incoming error unchanged, and checks its inputs. Then it does the
 * work, and on any failure it sets Status, Code 1 and a Source message. Opening builds a session,
 * then logs in directly when a username is given or shows the login dialog otherwise, and clears
 * the session if any error results. Renewing reuses the dialog in reauthentication mode, and
 * closing logs out, returns the permissions and clears the session. The dialog is built on the UI
 * dispatcher while the calling thread blocks until it closes.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows;

using ni.auth.client;

using NationalInstruments.Core;
using NationalInstruments.Core.Platform;
using NationalInstruments.SourceModel.Design;
using NationalInstruments.LabVIEW.ExecutionFramework;

namespace NationalInstruments.LabVIEW.CoreRuntime
{
    [LibraryAttribute(@"VI\.Lib")]
    public static class NIAuthHelpers
    {
        /// <summary>
        /// When set, OpenNIAuthSession calls this with the parsed absolute URI instead of
        /// constructing NIAuthSession. The object it returns must also implement
        /// INIAuthSessionOperations, because Open casts it.
        /// </summary>
        internal static Func<Uri, INIAuthSession> SessionCreator { get; set; }

        /// <summary>
        /// Maps a login result onto the error cluster and leaves the error untouched on success,
        /// meaning no exception and HTTP OK. Example: a 401 gives "Invalid username or password.";
        /// a 500 without an exception gives "NI Auth: Login error. (HTTP 500)"; an exception gives
        /// its full ToString text after a newline.
        /// </summary>
        private static void SetErrorFromLoginResult(LoginCompletedEventArgs args, Error error)
        {
            // A null result means no login outcome is available, either because the user closed
            // the dialog without a successful attempt or because the login call threw inside the
            // dialog; both are reported as a cancel.
            if (args == null)
            {
                error.Source = "NI Auth: Login was cancelled.";
            }
            else if (args.Code == System.Net.HttpStatusCode.Forbidden ||  // Logins that lack permission
                     args.Code == System.Net.HttpStatusCode.Unauthorized || // Failed login attempts
                     args.Code == System.Net.HttpStatusCode.BadRequest)     // Incorrectly formatted login request
            {
                error.Source = "NI Auth: Invalid username or password.";
            }
            else if (args.Error != null || args.Code != System.Net.HttpStatusCode.OK)
            {
                error.Source = "NI Auth: Login error." +
                               (args.Error != null ? "\n" + args.Error.ToString() : " (HTTP " + (int)args.Code + ")");
            }
            else
            {
                // All looks good.
                return;
            }

            // Reached only by the failure branches. Code 1 is the single failure code used by
            // every helper here.
            error.Status = true;
            error.Code = 1;
        }

        /// <summary>
        /// Shows the login dialog on the UI dispatcher and blocks the calling thread until the
        /// dialog closes. Returns DialogOK, which is true only after a successful login from within
        /// the dialog. It must not run on the UI dispatcher thread itself, because WaitOne would
        /// then block the queued dialog from ever showing.
        /// </summary>
        private static bool PromptForLoginCredentials(RunContext runContext,
                                                      INIAuthSession session,
                                                      string username,
                                                      string dialogTitle,
                                                      string dialogPrompt,
                                                      bool isReauth,
                                                      Error error)
        {
            // Starts unsignaled. It is handed to ShowModal as the state object, and the close
            // callback sets it.
            ManualResetEvent waitHandle = new ManualResetEvent(false);

            // Assigned inside the dispatcher callback and read only after WaitOne returns. The
            // callback runs before the handle can be set, so the dialog is non-null by then.
            NIAuthLoginDialog dialog = null;

            ExecutionHelper.UIDispatcher.BeginInvoke(new Action(() =>
                {
                    dialog = new NIAuthLoginDialog(runContext, session, username, dialogTitle, dialogPrompt, isReauth);
                    dialog.ShowModal(UIHelpers.RootVisual,
                                     delegate(BaseWindow window, object obj)
                                     {
                                         ((ManualResetEvent)obj).Set();
                                     },
                                     waitHandle);
                }));
            waitHandle.WaitOne();

            // ShouldAbort is set only by the dialog's Abort button. It stops the whole run rather
            // than just reporting a cancel.
            if (dialog.ShouldAbort)
            {
                runContext.Abort(new AbortVIException("User cancelled NI Auth login."));
            }

            waitHandle.Dispose();

            // If the user tried, failed, and then cancelled, LastLoginResult still holds that
            // failed attempt, so the error describes the failure rather than a cancel.
            SetErrorFromLoginResult(dialog.LastLoginResult, error);

            return dialog.DialogOK;
        }

        /// <summary>
        /// Opens a session against the given server and logs in, either directly with the given
        /// credentials or through the dialog when the username is empty. The session output is the
        /// created object even when the login failed; in that case it has been cleared. cancelled
        /// is true whenever the dialog closed without a successful login.
        /// </summary>
        [SuppressMessage("Microsoft.Design",
                         "CA1054:UriParametersShouldNotBeStrings",
                         MessageId = "0#",
                         Justification = "ForVIsasstaticmethods")]
        [SuppressMessage("Microsoft.Design",
                         "CA1021:AvoidOutParameters",
                         MessageId = "6#",
                         Justification = "For VIs as static methods")]
        [SuppressMessage("Microsoft.Design",
                         "CA1021:AvoidOutParameters",
                         MessageId = "7#",
                         Justification = "For VIs as static methods")]
        [SuppressMessage("Microsoft.Design",
                         "CA1021:AvoidOutParameters",
                         MessageId = "8#",
                         Justification = "For VIs as static methods")]
        [SuppressMessage("Microsoft.Naming",
                         "CA1702:CompoundWordsShouldBeCasedCorrectly",
                         MessageId="username",
                         Justification="TODO")]
        [SuppressMessage("Microsoft.Naming",
                         "CA1726:UsePreferredTerms",
                         MessageId="cancelled",
                         Justification="TODO")]
        [SuppressMessage("Microsoft.Design",
                         "CA1031:DoNotCatchGeneralExceptionTypes",
                         Justification="For VIs as static methods")]
        [VirtualInstrumentAttribute(@"Open\ NI\ Auth\ Session")]
        public static void OpenNIAuthSession([In,ParameterAttribute("server uri")] string uri,
                                             [In,Optional,ParameterAttribute("error in (no error)")] Error errorIn,
                                             [In,ParameterAttribute("username")] string username,
                                             [In,ParameterAttribute("password")] string password,
                                             [In,ParameterAttribute("dialog title")] string dialogTitle,
                                             [In,ParameterAttribute("dialog prompt")] string dialogPrompt,
                                             [ParameterAttribute("session")] out INIAuthSession session,
                                             [ParameterAttribute("error out")] out Error errorOut,
                                             [ParameterAttribute("cancelled?")] out bool cancelled)
        {
            errorOut = new Error();
            session = null;
            cancelled = false;

            // Pass-through: an upstream error is returned as is, with session null and cancelled
            // false.
            if (errorIn != null && errorIn.Status)
            {
                errorOut = errorIn;
                return;
            }

            // Catches both null and empty strings before the Uri constructor sees them.
            if (String.IsNullOrEmpty(uri))
            {
                errorOut.Status = true;
                errorOut.Code = 1;
                errorOut.Source = "Open NI Auth Session: Server URI is missing. URI Example: 'http://machinename:port/'";
                return;
            }

            Uri serverUri = null;
            try
            {
                // UriKind.Absolute rejects relative strings with UriFormatException, which becomes
                // the format error below.
                serverUri = new Uri(uri, UriKind.Absolute);
            }
            catch (UriFormatException)
            {
                errorOut.Status = true;
                errorOut.Code = 1;
                errorOut.Source = "Open NI Auth Session: Invalid server URI format. URI Example: 'http://machinename:port/'";
                return;
            }

            //Allow for session factory injection for testing.
            if (SessionCreator != null)
            { 
                session = SessionCreator(serverUri);
            }
            else
            {
                session = new NIAuthSession(serverUri);
            }

            // This cast sits outside the try, so a session without INIAuthSessionOperations throws
            // to the caller instead of being reported in errorOut.
            var niAuth = (INIAuthSessionOperations)session;

            try
            {
                // Taken inside the try so that a failure here is also reported through errorOut.
                var runContext = ExecutionContextManager.GetCurrentRunContext();

                // Convert null password to empty string
                if (password == null)
                {
                    password = String.Empty;
                }

                // With no username the dialog prompts for both fields. The password input is not
                // used on that path.
                if (String.IsNullOrEmpty(username))
                {
                    // The dialog itself writes the login outcome into errorOut. Its false return
                    // covers both a user cancel and an abort.
                    cancelled = !PromptForLoginCredentials(runContext, session, username, dialogTitle,
                                                           dialogPrompt, false, errorOut);
                }
                else
                {
                    // The direct path passes false for the reauthentication flag, the same value
                    // the dialog gets for a first login.
                    LoginCompletedEventArgs loginResult = niAuth.Login(runContext, username, password, false);
                    SetErrorFromLoginResult(loginResult, errorOut);
                }
            }
            catch (Exception e)
            {
                // Any exception is flattened into the error cluster using only its message.
                errorOut.Status = true;
                errorOut.Code = 1;
                errorOut.Source = e.Message;
            }
            finally
            {
                // Every failure, including a dialog cancel (which sets Status through the
                // null-result branch), clears the session so no partial login remains on the
                // returned object.
                if (errorOut.Status)
                {
                    niAuth.ClearSession();
                }
            }
        }

        /// <summary>
        /// Re-prompts for credentials on a session that is already logged in. The dialog is
        /// prefilled with the session's username, and the reauthentication flag is true. Without a
        /// title the dialog falls back to "Login". The dialog's boolean result is discarded, so the
        /// outcome shows only through errorOut. sessionOut is always the same object as sessionIn.
        /// </summary>
        [SuppressMessage("Microsoft.Design",
                         "CA1021:AvoidOutParameters",
                         MessageId = "2#",
                         Justification = "For VIs as static methods")]
        [SuppressMessage("Microsoft.Design",
                         "CA1021:AvoidOutParameters",
                         MessageId = "3#",
                         Justification = "For VIs as static methods")]
        [SuppressMessage("Microsoft.Design",
                         "CA1031:DoNotCatchGeneralExceptionTypes",
                         Justification = "For VIs as static methods")]
        [VirtualInstrumentAttribute(@"Renew\ NI\ Auth\ Session")]
        public static void RenewNIAuthSession([In,ParameterAttribute("session in")] INIAuthSession sessionIn,
                                              [In,Optional,ParameterAttribute("error in (no error)")] Error errorIn,
                                              [ParameterAttribute("session out")] out INIAuthSession sessionOut,
                                              [ParameterAttribute("error out")] out Error errorOut)
        {
            errorOut = new Error();
            sessionOut = sessionIn;

            if (errorIn != null && errorIn.Status)
            {
                errorOut = errorIn;
                return;
            }

            // A session that exists but is not logged in is rejected the same way as a missing
            // one.
            if (sessionIn == null || ! sessionIn.IsLoggedIn)
            {
                errorOut.Status = true;
                errorOut.Code = 1;
                errorOut.Source = "Renew NI Auth Session: Session not initialized.";
                return;
            }

            RunContext runContext = ExecutionContextManager.GetCurrentRunContext();
            try
            {
                // A failed or cancelled renewal sets errorOut, but unlike Open it does not clear
                // the session.
                PromptForLoginCredentials(runContext, sessionIn, sessionIn.Username, null,
                                          "Your session has expired, or you lack required permissions for the web service. Please reauthenticate.",
                                          true, errorOut);
            }
            catch (Exception e)
            {
                errorOut.Status = true;
                errorOut.Code = 1;
                errorOut.Source = e.Message;
            }
        }

        /// <summary>
        /// Logs the session out, returns the permissions it held, and then clears it. permissions
        /// stays an empty array on early returns, so the output is never null there.
        /// </summary>
        [SuppressMessage("Microsoft.Design",
                         "CA1021:AvoidOutParameters",
                         MessageId = "2#",
                         Justification = "For VIs as static methods")]
        [SuppressMessage("Microsoft.Design",
                         "CA1021:AvoidOutParameters",
                         MessageId = "3#",
                         Justification = "For VIs as static methods")]
        [SuppressMessage("Microsoft.Design",
                         "CA1031:DoNotCatchGeneralExceptionTypes",
                         Justification = "For VIs as static methods")]
        [VirtualInstrumentAttribute(@"Close\ NI\ Auth\ Session")]
        public static void CloseNIAuthSession([In,ParameterAttribute("session")] INIAuthSession session,
                                              [In,Optional,ParameterAttribute("error in (no error)")] Error errorIn,
                                              [ParameterAttribute("permissions")] out string[] permissions,
                                              [ParameterAttribute("error out")] out Error errorOut)
        {
            errorOut = new Error();
            permissions = new string[0];

            if (errorIn != null && errorIn.Status)
            {
                errorOut = errorIn;
                return;
            }

            if (session == null || ! session.IsLoggedIn)
            {
                errorOut.Status = true;
                errorOut.Code = 1;
                errorOut.Source = "Close NI Auth Session: Session not initialized.";
                return;
            }

            var niAuth = (INIAuthSessionOperations)session;

            try
            {
                LogoutCompletedEventArgs logoutResult = niAuth.Logout(ExecutionContextManager.GetCurrentRunContext());
                // A null logout result is treated as a cancelled operation.
                if (logoutResult == null)
                {
                    errorOut.Status = true;
                    errorOut.Code = 1;
                    errorOut.Source = "Close NI Auth Session: Operation cancelled.";
                }
                else if (logoutResult.Error == null && logoutResult.Code != System.Net.HttpStatusCode.OK)
                {
                    errorOut.Status = true;
                    errorOut.Code = 1;
                    errorOut.Source = "Close NI Auth Session: Server error on logout: HTTP " + (int)logoutResult.Code + ".";
                }
                else if (logoutResult.Error != null)
                {
                    errorOut.Status = true;
                    errorOut.Code = 1;
                    errorOut.Source = "Close NI Auth Session: Logout error.\n" +
                                      logoutResult.Error.ToString();
                }
            }
            catch (Exception e)
            {
                errorOut.Status = true;
                errorOut.Code = 1;
                errorOut.Source = e.Message;
            }
            finally
            {
                // Runs even when logout failed or threw. Permissions are read before ClearSession,
                // so they reflect the session just before it was cleared.
                if (session != null)
                {
                    permissions = session.Permissions;
                    niAuth.ClearSession();
                }
            }
        }

        /// <summary>
        /// Returns the session cookie. It does not check IsLoggedIn and relies on a null cookie to
        /// detect an uninitialized session, in which case cookie stays empty.
        /// </summary>
        [SuppressMessage("Microsoft.Design",
                         "CA1021:AvoidOutParameters",
                         MessageId = "2#",
                         Justification = "For VIs as static methods")]
        [SuppressMessage("Microsoft.Design",
                         "CA1021:AvoidOutParameters",
                         MessageId = "3#",
                         Justification = "For VIs as static methods")]
        [SuppressMessage("Microsoft.Design",
                         "CA1021:AvoidOutParameters",
                         MessageId = "4#",
                         Justification = "For VIs as static methods")]
        [VirtualInstrumentAttribute(@"Get\ NI\ Auth\ Session\ Cookie")]
        public static void GetNIAuthSessionCookie([In,ParameterAttribute("session in")] INIAuthSession sessionIn,
                                                  [In,Optional,ParameterAttribute("error in (no error)")] Error errorIn,
                                                  [ParameterAttribute("session out")] out INIAuthSession sessionOut,
                                                  [ParameterAttribute("error out")] out Error errorOut,
                                                  [ParameterAttribute("cookie")] out string cookie)
        {
            errorOut = new Error();
            sessionOut = sessionIn;
            cookie = String.Empty;

            if (errorIn != null && errorIn.Status)
            {
                errorOut = errorIn;
                return;
            }

            if (sessionIn == null)
            {
                errorOut.Status = true;
                errorOut.Code = 1;
                errorOut.Source = "Get NI Auth Session Cookie: No session specified.";
                return;
            }

            string s = sessionIn.SessionCookie;
            if (s == null)
            {
                errorOut.Status = true;
                errorOut.Code = 1;
                errorOut.Source = "Get NI Auth Session Cookie: Session not initialized.";
                return;
            }
            cookie = s;
        }

        /// <summary>
        /// Returns the session's username and permissions. If either is null the session is
        /// reported as not initialized, and both outputs keep their empty defaults rather than
        /// returning one value without the other.
        /// </summary>
        [SuppressMessage("Microsoft.Design",
                         "CA1021:AvoidOutParameters",
                         MessageId = "2#",
                         Justification = "For VIs as static methods")]
        [SuppressMessage("Microsoft.Design",
                         "CA1021:AvoidOutParameters",
                         MessageId = "3#",
                         Justification = "For VIs as static methods")]
        [SuppressMessage("Microsoft.Design",
                         "CA1021:AvoidOutParameters",
                         MessageId = "4#",
                         Justification = "ForVIsasstaticmethods")]
        [SuppressMessage("Microsoft.Design",
                         "CA1021:AvoidOutParameters",
                         MessageId = "5#",
                         Justification = "For VIs as static methods")]
        [SuppressMessage("Microsoft.Naming",
                         "CA1702:CompoundWordsShouldBeCasedCorrectly",
                         MessageId="username",
                         Justification="TODO")]
        [VirtualInstrumentAttribute(@"Get\ NI\ Auth\ Session\ Details")]
        public static void GetNIAuthSessionDetails([In,ParameterAttribute("session in")] INIAuthSession sessionIn,
                                                   [In,Optional,ParameterAttribute("error in (no error)")] Error errorIn,
                                                   [ParameterAttribute("session out")] out INIAuthSession sessionOut,
                                                   [ParameterAttribute("error out")] out Error errorOut,
                                                   [ParameterAttribute("username")] out string username,
                                                   [ParameterAttribute("permissions")] out string[] permissions)
        {
            errorOut = new Error();
            sessionOut = sessionIn;
            permissions = new string[0];
            username = String.Empty;

            if (errorIn != null && errorIn.Status)
            {
                errorOut = errorIn;
                return;
            }

            if (sessionIn == null)
            {
                errorOut.Status = true;
                errorOut.Code = 1;
                errorOut.Source = "Get NI Auth Session Details: No session specified.";
                return;
            }

            string[] p = sessionIn.Permissions;
            string u = sessionIn.Username;
            if (p == null || u == null)
            {
                errorOut.Status = true;
                errorOut.Code = 1;
                errorOut.Source = "Get NI Auth Session Details: Session not initialized.";
                return;
            }
            permissions = p;
            username = u;
        }
    }
}
