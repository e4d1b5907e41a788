using NationalInstruments.SourceModel;
using TableMessageSeverity = NationalInstruments.Controls.Tables.Model.MessageSeverity;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Converts a source model message severity to the table's three-level severity.
    /// </summary>
    /// <remarks>Written new: the component sources table (ComponentItemDataSource) shows its items' messages in the
    /// table under the table's severity scale.</remarks>
    internal static class MessageSeverityTableExtensions
    {
        /// <summary>
        /// Gets the table severity of a message severity: the error severities are errors, those
        /// <see cref="MessageSeverityExtensionMethods.IsWarning"/> counts are warnings, the rest information.
        /// </summary>
        /// <param name="severity">The source model severity.</param>
        /// <returns>The table severity.</returns>
        public static TableMessageSeverity ConvertMessageSeverityToTableMessageSeverity(this MessageSeverity severity)
        {
            switch (severity)
            {
                case MessageSeverity.Error:
                case MessageSeverity.BackEndError:
                case MessageSeverity.ErrorRequiringFix:
                case MessageSeverity.ErrorSuppressible:
                case MessageSeverity.Failure:
                case MessageSeverity.Exception:
                    return TableMessageSeverity.Error;
                default:
                    return severity.IsWarning() ? TableMessageSeverity.Warning : TableMessageSeverity.Information;
            }
        }
    }
}
