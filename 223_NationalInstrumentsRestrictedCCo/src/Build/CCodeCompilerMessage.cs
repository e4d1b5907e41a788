/*
 * Compiler message for C code whose element can come from a stored model location. HintElement
 * resolves that location through its envoy when one is set, otherwise it uses the base reporting
 * element. ReportingElementName shows the hint element's name followed by the message location.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.CCode.Build
{
    internal sealed partial class CCodeCompilerMessage : TextCodeCompilerMessage
    {
        /// <summary>
        /// When this identifier is empty, HintElement skips the envoy lookup and returns the base
        /// reporting element.
        /// </summary>
        private readonly ModelReferenceIdentifier _locationId;
        private readonly Envoy _locationEnvoy;
        /// <summary>
        /// This creates a message with no source position. It uses CompilePhase.TargetCompile (the phase that builds the node's library), a null
        /// location and PositionRange.Invalid.
        /// </summary>
        public CCodeCompilerMessage(
            Element reportingElement,
            string messageCategory,
            MessageSeverity severity,
            string message,
            CompileSpecification specAndQName)
            : this(messageCategory, severity, message, specAndQName, CompilePhase.TargetCompile, reportingElement, null, PositionRange.Invalid)
        {
        }

        /// <inheritdoc/>
        public override string ReportingElementName
        {
            get
            {
                var het = HintElement;
                // A missing hint element, or one detached or detaching from its model, gives an
                // empty name instead of its documentation name.
                string reportingElementName = het != null && !het.IsDetachedOrDetaching() ? het.Documentation.InstanceName : string.Empty;
                if (!string.IsNullOrEmpty(Location))
                {
                    // Joined with one space; for example, name "Add" with location "(3,5)" gives
                    // "Add (3,5)", while an empty name gives " (3,5)" with a leading space.
                    reportingElementName = $"{reportingElementName} {Location}";
                }
                return reportingElementName;
            }
        }

        /// <inheritdoc/>
        public override Element HintElement
        {
            get
            {
                if (!_locationId.IsEmpty)
                {
                    return _locationId.GetElementByModelReferenceIdentifier(_locationEnvoy.TryGetIdDictionary(false));
                }
                return base.ReportingElement;
            }
        }
    }
}
