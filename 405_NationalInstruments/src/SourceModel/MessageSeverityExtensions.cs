using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part of this generation): the severity tests of messages that the message control's
    // header converter counts by.

    /// <summary>Tells the kinds of messages apart by severity.</summary>
    public static class MessageSeverityExtensions
    {
        /// <summary>Gets whether the message is an error.</summary>
        public static bool IsErrorMessage(this IMessage message) =>
            message.Severity == MessageSeverity.Error
            || message.Severity == MessageSeverity.BackEndError
            || message.Severity == MessageSeverity.ErrorRequiringFix
            || message.Severity == MessageSeverity.ErrorSuppressible
            || message.Severity == MessageSeverity.Failure
            || message.Severity == MessageSeverity.Exception;

        /// <summary>Gets whether the message is a warning of any kind.</summary>
        public static bool IsWarningMessage(this IMessage message) =>
            message.Severity == MessageSeverity.Warning
            || message.Severity == MessageSeverity.UnwiredTerminalWarning
            || message.Severity == MessageSeverity.DeploymentWarning
            || message.Severity == MessageSeverity.BackEndWarning
            || message.Severity == MessageSeverity.Advisory;

        /// <summary>Gets whether the message is for information only.</summary>
        public static bool IsInformationMessage(this IMessage message) => message.Severity == MessageSeverity.Information;

        /// <summary>Gets whether an element has an error message (see <see cref="IsErrorMessage"/>).</summary>
        /// <param name="element">The element.</param>
        /// <returns>Whether it has.</returns>
        public static bool HasError(this Element element) => element.GetMessages().Any(IsErrorMessage);
    }
}
