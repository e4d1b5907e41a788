/*
 * Base for compiler messages produced by the Linking phase: every fresh message is created with
 * LinkingCategory and remembers the envoy it reports for. The first constructor builds a new
 * message, while the others copy an existing one through the base copy constructor, optionally
 * with a new severity. Two copies also replace Phase and SpecAndQName, and the plain copies keep
 * the source's values. Subclasses decide through IsObsolete when a message no longer applies.
 */
using System.Diagnostics;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Messages that are only produced by the Linking phase
    /// </summary>
    [DebuggerDisplay("LinkingMessage: {DisplayForDebugger}")]
    public abstract class LinkingMessageBase : FrontOrBackEndCompilerMessage
    {
        /// <summary>
        /// MultiLinkingMessage, for example, answers true once it tracks no loading envoys.
        /// </summary>
        internal abstract bool IsObsolete();

        internal LinkingMessageBase(Envoy reportingEnvoy, Element buildSpecSource, CompilePhase compilePhase, MessageSeverity severity, MessageDescriptor descriptor, SpecAndQName specAndQName, params string[] arguments) :
            base(reportingEnvoy, buildSpecSource, severity, CompilerServiceErrorMessages.LinkingCategory, compilePhase, descriptor, null, arguments, specAndQName)
        {
            ReportingEnvoy = reportingEnvoy;
        }

        internal LinkingMessageBase(LinkingMessageBase source, CompilePhase compilePhase, SpecAndQName specAndQName)
            : base(source)
        {
            ReportingEnvoy = source.ReportingEnvoy;
            // Assigned after the base copy, so the given phase and SpecAndQName override those
            // copied from source.
            Phase = compilePhase;
            SpecAndQName = specAndQName;
        }

        internal LinkingMessageBase(LinkingMessageBase source, CompilePhase compilePhase, SpecAndQName specAndQName, MessageSeverity severity)
            : base(source, severity)
        {
            ReportingEnvoy = source.ReportingEnvoy;
            Phase = compilePhase;
            SpecAndQName = specAndQName;
        }

        internal LinkingMessageBase(LinkingMessageBase source)
            : base(source)
        {
            // Only ReportingEnvoy is set here; phase and SpecAndQName stay whatever the base copy
            // took from source.
            ReportingEnvoy = source.ReportingEnvoy;
        }

        internal LinkingMessageBase(LinkingMessageBase source, MessageSeverity severity)
            : base(source, severity)
        {
            // Same as the plain copy, with severity replaced through the base constructor.
            ReportingEnvoy = source.ReportingEnvoy;
        }

        /// <summary>
        /// The envoy for which this error is being reported for
        /// </summary>
        public Envoy ReportingEnvoy { get; private set; }

        // Need this debug display for switching between different types of compile messages
        private string DisplayForDebugger => Arguments.First();
    }
}
