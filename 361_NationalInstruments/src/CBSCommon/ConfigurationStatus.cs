using System.Globalization;

namespace NationalInstruments.CBSCommon
{
    /// <summary>
    /// Class providing data regarding the status of verifying global configuration data.
    /// </summary>
    public class ConfigurationStatus
    {
        /// <summary>
        /// A configuration status that succeeded.
        /// </summary>
        public static readonly ConfigurationStatus ConfigurationSucceeded = new ConfigurationStatus(success: true, message: string.Empty);

        /// <summary>
        /// A configuration status for an error that occurred but should have no message visible to the user.
        /// </summary>
        public static readonly ConfigurationStatus HiddenConfigurationError = new ConfigurationStatus(success: false, message: string.Empty);

        /// <summary>
        /// Creates a new ConfigurationStatus into FAILED state
        /// </summary>
        public static ConfigurationStatus ConfigurationErrorForAlias(string alias)
        {
            // The alias alone becomes the user-visible message.
            return new ConfigurationStatus(success: false, message: alias);
        }

        /// <summary>
        /// Creates a new ConfigurationStatus into FAILED state, but will also specify which property failed.
        /// </summary>
        public static ConfigurationStatus ConfigurationErrorForAliasAndProperty(string alias, string propertyName)
        {
            // Formatted with the invariant culture; the resource string takes the alias as {0} and
            // the property name as {1}.
            return new ConfigurationStatus(success: false,
                message: string.Format(CultureInfo.InvariantCulture,
                    ConfigurationUI.Resources.LocalizedStrings.FormatStringForAliasAndPropertyError, alias, propertyName));
        }

        /// <summary>
        /// Creates a new configuration data.
        /// </summary>
        /// <param name="success">A value indicating if the configuration status succeeded.</param>
        /// <param name="message">The message explaining why this configuration data has such a status.  If the data is valid, this should be empty.</param>
        public ConfigurationStatus(bool success, string message)
        {
            // Success with a non-empty message is not rejected; callers rely on the static
            // instances for the usual cases.
            Success = success;
            Message = message;
        }

        /// <summary>
        /// True if the data is validated; otherwise, false.
        /// </summary>
        public bool Success { get; }

        /// <summary>
        /// Message explaining the current status.  This is empty if the status
        /// is valid.
        /// </summary>
        public string Message { get; }
    }
}
