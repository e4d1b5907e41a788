using ni.auth.client;
using NationalInstruments.LabVIEW.ExecutionFramework;

namespace NationalInstruments.LabVIEW.CoreRuntime
{
    /// <summary>
    /// The login operations of an <see cref="INIAuthSession"/>, run for a VI's run context.
    /// </summary>
    public interface INIAuthSessionOperations
    {
        /// <summary>
        /// Logs in and waits for the result; null when the run is aborted or the server does not answer in time.
        /// </summary>
        LoginCompletedEventArgs Login(RunContext runContext, string username, string password, bool forceRelogin);

        /// <summary>
        /// Logs out and waits for the result; null when the run is aborted or the server does not answer in time.
        /// </summary>
        LogoutCompletedEventArgs Logout(RunContext runContext);

        /// <summary>
        /// Releases the login; the session is not used afterwards.
        /// </summary>
        void ClearSession();
    }
}
