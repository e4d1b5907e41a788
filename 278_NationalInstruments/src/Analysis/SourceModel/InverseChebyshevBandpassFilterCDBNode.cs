/*
 * Defines an editor node for an inverse Chebyshev bandpass filter that takes and returns a single
 * complex double value instead of an array. Create constructs the node and calls Init, which adds
 * ten terminals at fixed coordinates and then lays them out. When terminals arrive from XML,
 * AddParsedComponent removes the matching default terminal so the parsed one takes its place.
 * BuildDfirNode passes the node and its terminal map to a compilation class of the same name, and
 * GetTerminalAliases builds a static identifier-to-name map on first use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// This node represents the Inverse Chebyshev Bandpass Filter.vi when a CDB I/O is selected for performing the signal filtering operation.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Bandpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    #pragma warning disable 0618
    public sealed class InverseChebyshevBandpassFilterCDBNode :
        BaseAnalysisNode,
        IDfirBuilderNodeProvider
    #pragma warning restore 0618
    {
        //Constants
        internal const string ElementName = "InverseChebyshevBandpassFilterCDB";
        /// <summary>
        /// Single-colon form, while the constructor parses a separate double-colon string into
        /// Target. Both end in the same file name, so a rename has to touch both strings.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Bandpass Filter (Scalar CDB).gvi");
        /// <summary>
        /// Static, so one map serves all instances. It is null until the first read of
        /// GetTerminalAliases fills it.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        #region Constructor / Init
        /// <summary>
        /// Initializes a new instance of the <see cref="InverseChebyshevBandpassFilterCDBNode"/> class.
        /// </summary>
        public InverseChebyshevBandpassFilterCDBNode()
        {
            // Assigned before Init can run, so Target is already in place when Create initializes
            // the node.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Inverse Chebyshev Bandpass Filter (Scalar CDB).gvi"));
        }

        /// <summary>
        /// Gets the XName to use for the XML element which is the mapping of this class
        /// </summary>
        public override XName XmlElementName
        {
            // This name and namespace pair must stay identical to the one in the
            // XmlParserFactoryMethod attribute on Create, so saved elements map back to that
            // factory.
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// parser factory method to parse and create InverseChebyshevBandpassFilterCDBNode
        /// </summary>
        /// <param name="elementCreateInfo">The create information.</param>
        /// <returns>Instance of InverseChebyshevBandpassFilterCDBNode</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static InverseChebyshevBandpassFilterCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Create runs Init on the fresh node so its default terminals exist before any parsed
            // terminals are offered to AddParsedComponent.
            var node = new InverseChebyshevBandpassFilterCDBNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Initialize the given InverseChebyshevBandpassFilterCDBNode.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // The signal is the only Required terminal. It is a scalar ComplexDouble, matching the
            // filtered signal output R0, so one complex value goes in and one comes out.
            var signal = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, LocalizationHelpers.NotLocalized("L0"), new SMPoint(0, 5));
            signal.Usage = TerminalUsage.Required;
            AddComponent(signal);

            // Inputs on the left edge are at x = 0, 10 apart: L0 y 5, L1 y 15, L2 y 25, L3 y 35,
            // L4 y 45.
            var lowCutoffFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("L1"), new SMPoint(0, 15));
            lowCutoffFrequency.Usage = TerminalUsage.Normal;
            AddComponent(lowCutoffFrequency);

            var highCutoffFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("L2"), new SMPoint(0, 25));
            highCutoffFrequency.Usage = TerminalUsage.Normal;
            AddComponent(highCutoffFrequency);

            // Order is the only Int32 input; the cutoff frequencies, sampling frequency and
            // stopband attenuation are all Double.
            var order = new NodeTerminal(Direction.Input, PFTypes.Int32, LocalizationHelpers.NotLocalized("L3"), new SMPoint(0, 35));
            order.Usage = TerminalUsage.Normal;
            AddComponent(order);

            // Placed alone on the top edge at (15, 0).
            var reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, LocalizationHelpers.NotLocalized("T0"), new SMPoint(15, 0));
            reset.Usage = TerminalUsage.Normal;
            AddComponent(reset);

            // Right-edge outputs use x = 50: R0 at y 5 opposite L0, and R4 at y 45 opposite L4.
            var filteredSignal = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble, LocalizationHelpers.NotLocalized("R0"), new SMPoint(50, 5));
            filteredSignal.Usage = TerminalUsage.Normal;
            AddComponent(filteredSignal);

            // Bottom-edge inputs use y = 50: B0 at x 15 and B2 at x 35.
            var samplingFrequency = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("B0"), new SMPoint(15, 50));
            samplingFrequency.Usage = TerminalUsage.Normal;
            AddComponent(samplingFrequency);

            // Error in and error out share the Error type and the same height, y 45, on opposite
            // edges.
            var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, LocalizationHelpers.NotLocalized("L4"), new SMPoint(0, 45));
            errorIn.Usage = TerminalUsage.Normal;
            AddComponent(errorIn);

            var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, LocalizationHelpers.NotLocalized("R4"), new SMPoint(50, 45));
            errorOut.Usage = TerminalUsage.Normal;
            AddComponent(errorOut);

            var stopbandAttenuation = new NodeTerminal(Direction.Input, PFTypes.Double, LocalizationHelpers.NotLocalized("B2"), new SMPoint(35, 50));
            stopbandAttenuation.Usage = TerminalUsage.Normal;
            AddComponent(stopbandAttenuation);

            // Called once, after all ten terminals have been added, so the layout sees every
            // terminal.
            LayoutMethodCall();
        }

        /// <summary>
        /// Adds the component.
        /// </summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Anything that is not a NodeTerminal bypasses the replacement step and goes directly
            // to the base.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // The lookup compares only TerminalIdentifier. Init creates each identifier once,
                // so at most one default is found and removed. An identifier Init never created
                // leaves the defaults untouched, and the parsed terminal is simply added.
                var createdTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (createdTerminal != null)
                {
                    // Remove the auto created terminal so its replaced with the one from XML
                    RemoveComponent(createdTerminal);
                }
            }

            // Reached on every path, so each parsed component is added whether or not a default
            // was removed.
            base.AddParsedComponent(component);
        }
        #endregion

        /// <summary>
        /// Builds a DFIR node to be compiled into the DFIR graph
        /// </summary>
        /// <param name="terminalInfo">Maps IPolymorphicNodeTerminals to DFIR terminals with names, directions and tunnel modes.</param>
        /// <param name="helper">Abstracts some extra compilation methods for IPolymorphicNodeImplementations</param>
        /// <returns>returns the Dfir node for this LV node.</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Ignores helper. It hands this node, a null second argument and terminalInfo to the
            // compilation class of the same name.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevBandpassFilterCDBNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets the aliases of the terminals of this node.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled on the first read only. Later reads get the same dictionary object, so
                // changes a caller makes to it persist for every later caller.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Each key is one of the ten identifiers used in Init. A terminal added or
                    // renamed there needs a matching entry here.
                    _terminalAliases[LocalizationHelpers.NotLocalized("L0")] = "signal";
                    _terminalAliases[LocalizationHelpers.NotLocalized("L1")] = "low cutoff frequency";
                    _terminalAliases[LocalizationHelpers.NotLocalized("L2")] = "high cutoff frequency";
                    _terminalAliases[LocalizationHelpers.NotLocalized("L3")] = "order";
                    _terminalAliases[LocalizationHelpers.NotLocalized("T0")] = "reset";
                    _terminalAliases[LocalizationHelpers.NotLocalized("R0")] = "filtered signal";
                    _terminalAliases[LocalizationHelpers.NotLocalized("B0")] = "sampling frequency";
                    _terminalAliases[LocalizationHelpers.NotLocalized("L4")] = "error in";
                    _terminalAliases[LocalizationHelpers.NotLocalized("R4")] = "error out";
                    _terminalAliases[LocalizationHelpers.NotLocalized("B2")] = "stopband attenuation";
                }

                return _terminalAliases;
            }
        }
    }
}
