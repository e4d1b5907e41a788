namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// A warning or error found while the package dependencies of an element are calculated: its severity, the item or
    /// tool it comes from, and its text.
    /// </summary>
    public sealed class PackageDependencyMessage
    {
        /// <summary>
        /// Creates a message.
        /// </summary>
        /// <param name="severity">How severe the message is.</param>
        /// <param name="messageSource">The item or tool the message comes from.</param>
        /// <param name="message">The text of the message.</param>
        public PackageDependencyMessage(PackageDependencyMessageSeverity severity, string messageSource, string message)
        {
            Severity = severity;
            MessageSource = messageSource;
            Message = message;
        }

        /// <summary>Gets the source name of the package manager's own messages (as the runtime dependency transform gives
        /// them).</summary>
        public static string PackageManagerMessageSource => NationalInstruments.PackageManagement.Resources.LocalizedStrings.PackageDependencyCalculation_VelleviaErrorSource;

        /// <summary>Gets how severe the message is.</summary>
        public PackageDependencyMessageSeverity Severity { get; }

        /// <summary>Gets the item or tool the message comes from.</summary>
        public string MessageSource { get; }

        /// <summary>Gets the text of the message.</summary>
        public string Message { get; }
    }
}
