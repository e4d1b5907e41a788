using System;

namespace NationalInstruments.Web.RalmeMex
{
    /// <summary>
    /// Interface describing a class that can provide or acquire credentials, possibly from the user.
    /// </summary>
    public interface IProvideCredentials
    {
        /// <summary>
        /// Returns whether the object currently provides credentials.  Because this can mean
        /// new credentials can be acquired (e.g. by prompting the user) they should not be used
        /// unless this method returns true.
        /// </summary>
        bool CanProvideCredentials { get; }

        /// <summary>
        /// Provides new credentials if it can.
        /// </summary>
        /// <param name="forceNewCredentials">Whether new credentials should be requested even if valid
        /// credentials were found. Passed to the action parameter.</param>
        /// <param name="onComplete">The action to run once new credentials are available. Credentials
        /// may be null if the user canceled or the object can not provide credentials.</param>
        void GetCredentials(bool forceNewCredentials, Action<Credentials> onComplete);
    }
}
