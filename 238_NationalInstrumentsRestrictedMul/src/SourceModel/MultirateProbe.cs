using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// Element for multirate probes on dsp diagram.
    /// </summary>
    /// <remarks>The generic versions defined in NationalInstruments.VI.SourceModel are
    /// not appropriate for the DSP Diagram language, which has our own definition of
    /// the ProbeAttribute class. Loading a DSP diagram with a probe on it would
    /// encounter a LoadCriticalException if we inherited from the generic version. 
    /// </remarks>
    public class MultirateProbe : VIProbe
    {
        /// <summary>
        /// The saved-file element name. The parser factory below is registered under the same name
        /// and namespace, so the two must change together.
        /// </summary>
        private const string ElementName = "MultirateProbe";

        /// <summary>
        /// This is the wire that should actually be considered the wire of interest.
        /// </summary>
        public Wire WireOfInterest
        {
            get
            {
                // A disabled probe may have no usable wire, so no wire of interest is reported.
                if (!IsProbeEnabled)
                {
                    // Base class doesn't work without a wire
                    return null;
                }

                // This assumes an enabled probe is attached to a Wire. The cast throws otherwise.
                return FindWireOfInterest((Wire)Connectable);
            }
        }

        /// <summary>
        /// Returns whether or not the probe is enabled. When it is not enabled, it does nothing and is excluded from the generated code.
        /// </summary>
        public bool IsProbeEnabled
        {
            // Enabled only while the connectable sits on an enabled diagram.
            get { return DisabledContentDetection.IsOnEnabledDiagram(Connectable); }
        }

        #region Persistence

        /// <summary>
        /// Equivalent to the VI namespace, but specialized for MultirateProbe.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, Constants.DspDiagramDocument.Namespace);

        /// <summary>
        /// Verify and create element
        /// </summary>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static MultirateProbe CreateMultirateProbe(IElementCreateInfo elementCreateInfo)
        {
            // The parser creates a blank probe and then initializes it from the parse info.
            var element = new MultirateProbe();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// The set of compatible (parsable) schemas. The first item is the current schema/version.
        /// </summary>
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                // Base entries are yielded first so that the first item remains the current
                // schema. The DspDiagram namespace at VersionZero is appended after them so that
                // older files still parse.
                foreach (ParsableNamespaceVersionCompatibility existing in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return existing;
                }

                // We are bumping the version, so old nodes will parse in at NamespaceSchema.VersionZero.
                yield return new ParsableNamespaceVersionCompatibility(
                    Constants.DspDiagramDocument.Namespace, 
                    NamespaceSchema.VersionZero);
            }
        }

        #endregion

        /// <summary>
        /// The ultimate source wire on the probe's connected terminal.
        /// </summary>
        protected override ContentId ContentToProbe
        {
            get
            {
                // Disabled probes are left out of compilation, so an empty id keeps them out of
                // type checking.
                if (!IsProbeEnabled)
                {
                    // If probe is not enabled, it will be excluded from compilation so it doesn't need to be type checked.
                    return ContentId.EmptyId;
                }

                return WireOfInterest.Identifier;
            }
        }

        private static Wire FindWireOfInterest(Wire wire)
        {
            // Walks from the wire's source terminal back to its ultimate source terminal. This
            // expects a non-null result and is intended only for unbroken diagrams.
            var ultimateSourceTerminal = wire.SourceTerminal.GetUltimateSourceTerminal(true);

            Verifier.VerifyValueIsNotNull(ultimateSourceTerminal, 
                "Expected to find valid ultimate source terminal because this code should not be called on broken diagrams.");

            // The wire attached to the ultimate source is probed rather than the clicked wire. The
            // result is null if the connected owner is not a Wire.
            return ultimateSourceTerminal.ConnectedTerminal.Owner as Wire;
        }

        /// <summary>
        /// Linked copies stay MultirateProbe instances, keeping the DSP element name on save.
        /// </summary>
        protected override DiagramFlag CopyDiagramFlagToLinkedEnvoyCore(Envoy linkedEnvoy)
        {
            return new MultirateProbe(this, linkedEnvoy);
        }

        #region Constructors
        /// <summary>
        /// Create blank probe object. Used for parsing.
        /// </summary>
        protected MultirateProbe()
        {
        }

        /// <summary>
        /// Create a MultirateProbe.
        /// </summary>
        /// <param name="connectable">Any (e.g. wire, token, etc.) connectable on a block diagram</param>
        public MultirateProbe(Connectable connectable) : base(connectable)
        {
        }

        /// <summary>
        /// Create a MultirateProbe.
        /// </summary>
        /// <param name="connectable">Any (e.g. wire, token, etc.) connectable on a block diagram</param>
        /// <param name="position">Defines the precise location the flag icon will be placed.</param>
        public MultirateProbe(Connectable connectable, SMPoint position) : base(connectable, position)
        {
        }

        // Constructor invoked by Duplicate. This is private; call Duplicate to get a new instance of this class.
        private MultirateProbe(MultirateProbe other, Envoy linkedEnvoy) : base(other, linkedEnvoy)
        {
        }

        #endregion
    }
}
