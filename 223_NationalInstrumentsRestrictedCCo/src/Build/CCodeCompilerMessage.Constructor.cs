using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.CCode.Build
{
    // Written new: the other half of the partial class, which no file holds. The first half's constructor calls this one.
    internal sealed partial class CCodeCompilerMessage
    {
        /// <summary>
        /// Makes a message whose text is <paramref name="message"/>, placed on <paramref name="reportingElement"/>. Its
        /// location is <paramref name="location"/>, or else the start of a valid <paramref name="range"/> as "(line, column)".
        /// It names no element by identifier, so the reporting element is its hint element.
        /// </summary>
        private CCodeCompilerMessage(
            string messageCategory,
            MessageSeverity severity,
            string message,
            CompileSpecification specAndQName,
            CompilePhase phase,
            Element reportingElement,
            string location,
            PositionRange range)
            : base(
                reportingElement,
                null,
                severity,
                messageCategory,
                phase,
                new MessageDescriptor(messageCategory, message),
                message,
                location ?? (range.IsInvalid ? string.Empty : GetLocationString(range.StartDisplayLine, range.StartDisplayColumn)),
                null,
                specAndQName)
        {
            _locationId = new ModelReferenceIdentifier(null);
            _locationEnvoy = null;
        }
    }
}
