namespace NationalInstruments.UsageDataLogging
{
    /// <summary>
    /// Usage data logging interface. flags that the host application needs to setup.
    /// </summary>
    public interface IUsageDataLoggingClient
    {
        /// <summary>
        /// Gets the type of usage data logging that is required.
        /// </summary>
        /// <value>The usage data logging type.</value>
        UsageDataLoggingMechanism UsageDataLoggingMechanism
        {
            // Read-only, like every member here: the interface reports what the host application
            // set up and gives logging code no way to change it.
            get;
        }

        /// <summary>
        /// Gets a value indicating whether [supports license compliance].
        /// </summary>
        /// <value>
        ///     <c>true</c> if [supports license compliance]; otherwise, <c>false</c>.
        /// </value>
        bool SupportsLicenseCompliance
        {
            // License compliance and user feedback each have their own flag, separate from the
            // logging mechanism.
            get;
        }

        /// <summary>
        /// Gets a value indicating whether [supports user feedback].
        /// </summary>
        /// <value><c>true</c> if [supports user feedback]; otherwise, <c>false</c>.</value>
        bool SupportsUserFeedback
        {
            get;
        }

        /// <summary>
        /// Gets the name of the license compliance client.
        /// </summary>
        /// <value>The name of the license compliance client.</value>
        string LicenseComplianceClientName
        {
            get;
        }
    }
}
