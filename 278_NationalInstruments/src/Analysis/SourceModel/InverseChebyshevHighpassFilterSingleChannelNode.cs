/*
 * Defines the single-channel inverse Chebyshev highpass filter node, which takes and returns one
 * double analog waveform. It shares its overload name with the multichannel highpass class and
 * owns the terminal display-name constants that both classes use. Create constructs the node and
 * runs Init, which adds eight default terminals. During loading, AddParsedComponent replaces each
 * default with the saved terminal of the same identifier. BuildDfirNode produces the compile-time
 * node, and GetTerminalAliases maps the identifiers to the constants.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using AnalysisCompilation = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using SM = NationalInstruments.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Implementation for NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class InverseChebyshevHighpassFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XmlElementName and the parser attribute on Create both use this name, so a saved element
        /// of this name loads back through Create.
        /// </summary>
        internal const string ElementName = "InverseChebyshevHighpassFilterSingleChannel";
        /// <summary>
        /// The constructor parses a double-colon form of this same path into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Highpass Filter (Waveform).gvi");
        /// <summary>
        /// This stays null until GetTerminalAliases is first read and is then shared by every
        /// instance.
        /// </summary>
        private static System.Collections.Generic.IDictionary<string, string> _terminalAliases = null;

        #region Terminal Alias Names

        /// <summary>
        /// These public constants are the display names for this class's terminals, and the
        /// multichannel highpass class reads them too. Changing a value renames that terminal in
        /// both classes.
        /// </summary>
        public const string SignalTerminalName = "signal";
        public const string CutoffFrequencyTerminalName = "cutoff frequency";
        public const string OrderTerminalName = "order";
        public const string ResetTerminalName = "reset";
        public const string FilteredSignalTerminalName = "filtered signal";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";
        /// <summary>
        /// Stopband attenuation is the display name for terminal B2 in both highpass classes.
        /// </summary>
        public const string StopbandAttenuationTerminalName = "stopband attenuation";

        #endregion

        /// <summary>
        /// Constructs an instance of <see cref="InverseChebyshevHighpassFilterSingleChannelNode"/>.
        /// </summary>
        public InverseChebyshevHighpassFilterSingleChannelNode()
        {
            // Every instance, whether created directly or through Create, starts with this
            // qualified function name as its Target.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Inverse Chebyshev Highpass Filter (Waveform).gvi"));
        }

        /// <summary>
        /// The name of the XML element when the <see cref="Element"/> is saved as XML.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            // The element name is placed in the same namespace that the parser attribute on Create
            // uses.
            get { return System.Xml.Linq.XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates an instance of the <see cref="InverseChebyshevHighpassFilterSingleChannelNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo">Information for creating the node.</param>
        /// <returns>The created instance of <see cref="InverseChebyshevHighpassFilterSingleChannelNode"/>.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static InverseChebyshevHighpassFilterSingleChannelNode Create(SM.IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets Target, and Init then adds the default terminals before the
            // node is returned.
            var newNode = new InverseChebyshevHighpassFilterSingleChannelNode();
            newNode.Init(elementCreateInfo);
            return newNode;
        }

        /// <inheritdoc cref="SM.Element.Init"/>
        protected override void Init(SM.IElementCreateInfo elementCreateInfo)
        {
            // Base initialisation runs before the terminals are added.
            base.Init(elementCreateInfo);
            {
                // The single waveform input is the only Required terminal. L terminals sit on the
                // left edge at x 0, R on the right edge at x 50, T on the top edge at y 0, and B
                // on the bottom edge at y 50.
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0f, 5f));
                t.Usage = TerminalUsage.Required;
                AddComponent(t);
            }
            {
                // The cutoff frequency takes the second left row, y 15.
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0f, 15f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                // The order uses identifier L3 at y 35; no L2 terminal is created, and the
                // multichannel class uses the same identifier and position.
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new SMPoint(0f, 35f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                // The reset Boolean is the only terminal on the top edge, at x 15.
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15f, 0f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                // The output has the same waveform type as the input and sits level with it at y
                // 5.
                var t = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50f, 5f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                // Error in and error out face each other across the node on row y 45.
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0f, 45f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                var t = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50f, 45f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                // Stopband attenuation sits on the bottom edge at x 35.
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B2", new SMPoint(35f, 50f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }

            // Layout runs after all eight terminals exist, with Initialization as the reason.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// While a file loads, a saved terminal replaces the default terminal that has the same
        /// identifier, so the two are not kept side by side. A saved terminal with an unmatched
        /// identifier is added as is, and non-terminal components go straight to the base.
        /// </summary>
        protected override void AddParsedComponent(SM.Element component)
        {
            if (component is NodeTerminal parsedTerminal)
            {
                // FirstOrDefault yields null when no existing terminal matches, and the removal is
                // then skipped.
                var defaultTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (defaultTerminal != null)
                {
                    RemoveComponent(defaultTerminal);
                }
            }
            // This runs for every parsed component, after any matching default has been removed.
            base.AddParsedComponent(component);
        }

        /// <inheritdoc cref="IDfirBuilderNodeProvider.BuildDfirNode"/>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compilation node receives this source node and the terminal info, with null as
            // its second argument.
            return new AnalysisCompilation.InverseChebyshevHighpassFilterSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>Dictionary that maps terminal internalNames to aliasNames.</summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on first access only; every later call returns the same
                // cached object.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
                    // The keys match the eight identifiers from Init, and each value comes from
                    // the constants above; for example, "T0" maps to "reset".
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = CutoffFrequencyTerminalName;
                    _terminalAliases["L3"] = OrderTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = FilteredSignalTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B2"] = StopbandAttenuationTerminalName;
                }
                // This one shared dictionary goes to every caller, so a change made through it is
                // seen by all.
                return _terminalAliases;
            }
        }
    }
}
