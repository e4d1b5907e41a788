using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Extension helper methods for the MessageSeverity class.
    /// </summary>
    public static class MessageSeverityExtensionMethods
    {
        /// <summary>
        /// Determines if the specified warning severity is a warning.
        /// </summary>
        /// <param name="severity">The severity.</param>
        /// <returns></returns>
        public static bool IsWarning(this MessageSeverity severity)
        {
            // Only these three severities count as warnings; every other value, including any
            // added later, returns false.
            switch (severity)
            {
                case MessageSeverity.DeploymentWarning:
                case MessageSeverity.Warning:
                case MessageSeverity.UnwiredTerminalWarning:
                case MessageSeverity.BackEndWarning:
                case MessageSeverity.Advisory:
                    return true;
                default:
                    return false;
            }
        }
    }
}
