using NationalInstruments.Web.RalmeMex.Base;

namespace NationalInstruments.Web.RalmeMex.Auth
{
    /// <summary>
    /// Interface to identify the "Authentication service" of the web service suite.
    /// </summary>
    public interface IAuthService
    {
        /// <summary>
        /// Optionally logs into the authentication service (the service may not require login and as a result this
        /// operation would not be needed).
        /// </summary>
        /// <param name="credentials">A credentials object encapsulating the username, password, or token information as applicable.</param>
        /// <param name="rememberMe">Whether to persist future sessions.</param>
        /// <param name="onComplete">Returns status of login operation (success or failure) and the session_id for authenticated calls.</param>
        void Login(Credentials credentials, bool rememberMe, ServiceCompletedAction<SessionStatusXml> onComplete);

        /// <summary>
        /// Optionally logs out of the authentication service, clearing the session_id.
        /// </summary>
        /// <param name="onComplete">Returns a successful service call if logging out succeeded, otherwise an exception is raised.</param>
        void Logout(ServiceCompletedAction<bool> onComplete);
    }
}
