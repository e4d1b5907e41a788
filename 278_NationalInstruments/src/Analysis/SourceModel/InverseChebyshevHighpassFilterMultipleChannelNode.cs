/*
 * Defines the multichannel inverse Chebyshev highpass filter node. It takes and returns a 1D array
 * of double analog waveforms and carries the same overload name as the single-channel waveform
 * class. Create builds a node and runs Init, which adds eight default terminals. While a file
 * loads, AddParsedComponent swaps any default terminal for the saved terminal with the same
 * identifier. BuildDfirNode turns the node into its compilation counterpart, and
 * GetTerminalAliases reuses the single-channel class's name constants, so both overloads show the
 * same terminal names.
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
    public sealed class InverseChebyshevHighpassFilterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XmlElementName and the parser attribute on Create both use this name, so saving and
        /// loading agree on the element; changing it changes which saved elements load into this
        /// class.
        /// </summary>
        internal const string ElementName = "InverseChebyshevHighpassFilterMultipleChannel";
        /// <summary>
        /// The constructor parses the double-colon form of this path into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Highpass Filter NChan (Waveform).gvi");
        /// <summary>
        /// This stays null until the first read of GetTerminalAliases and is then shared by every
        /// instance, because it is static.
        /// </summary>
        private static System.Collections.Generic.IDictionary<string, string> _terminalAliases = null;

        /// <summary>
        /// Constructs an instance of <see cref="InverseChebyshevHighpassFilterMultipleChannelNode"/>.
        /// </summary>
        public InverseChebyshevHighpassFilterMultipleChannelNode()
        {
            // Every instance starts with this qualified function name as its Target, however it
            // was created.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Inverse Chebyshev Highpass Filter NChan (Waveform).gvi"));
        }

        /// <summary>
        /// The name of the XML element when the <see cref="Element"/> is saved as XML.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            get { return System.Xml.Linq.XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Creates an instance of the <see cref="InverseChebyshevHighpassFilterMultipleChannelNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo">Information for creating the node.</param>
        /// <returns>The created instance of <see cref="InverseChebyshevHighpassFilterMultipleChannelNode"/>.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static InverseChebyshevHighpassFilterMultipleChannelNode Create(SM.IElementCreateInfo elementCreateInfo)
        {
            // Target is set by the constructor before Init adds terminals, so the returned node is
            // complete.
            var newNode = new InverseChebyshevHighpassFilterMultipleChannelNode();
            newNode.Init(elementCreateInfo);
            return newNode;
        }

        /// <inheritdoc cref="SM.Element.Init"/>
        protected override void Init(SM.IElementCreateInfo elementCreateInfo)
        {
            // Base initialisation runs before the terminals are added.
            base.Init(elementCreateInfo);
            {
                // This waveform-array signal is the only Required terminal. The identifier letters
                // follow placement: L on the left edge at x 0, R on the right edge at x 50, T on
                // the top edge at y 0, B on the bottom edge at y 50.
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0f, 5f));
                t.Usage = TerminalUsage.Required;
                AddComponent(t);
            }
            {
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0f, 15f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                // The order input keeps identifier L3 and row y 35 even though no L2 terminal is
                // created here. This matches the single-channel highpass class, where L3 sits at
                // the same position.
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new SMPoint(0f, 35f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15f, 0f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                // The output has the same waveform-array type as the input and sits level with it
                // at y 5.
                var t = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50f, 5f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }
            {
                // Error in and error out share row y 45 on opposite edges.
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
                // Stopband attenuation sits on the bottom edge at x 35; this node has no B0
                // terminal.
                var t = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B2", new SMPoint(35f, 50f));
                t.Usage = TerminalUsage.Optional;
                AddComponent(t);
            }

            // Layout runs only after all eight terminals have been added, with Initialization as
            // the reason.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// During loading, a saved terminal takes the place of the default terminal with the same
        /// identifier, so the node keeps one terminal for each identifier Init created. A saved
        /// terminal with an unmatched identifier is just added, and other components go straight to
        /// the base.
        /// </summary>
        protected override void AddParsedComponent(SM.Element component)
        {
            if (component is NodeTerminal parsedTerminal)
            {
                // FirstOrDefault gives null when nothing matches, and the removal is then skipped.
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
            return new AnalysisCompilation.InverseChebyshevHighpassFilterMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>Dictionary that maps terminal internalNames to aliasNames.</summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on first access and cached in the static field; later
                // reads return that same object.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
                    // The alias values are the single-channel class's constants, so renaming one
                    // there also renames the matching terminal here. The keys are exactly the
                    // eight identifiers added in Init.
                    _terminalAliases["L0"] = InverseChebyshevHighpassFilterSingleChannelNode.SignalTerminalName;
                    _terminalAliases["L1"] = InverseChebyshevHighpassFilterSingleChannelNode.CutoffFrequencyTerminalName;
                    _terminalAliases["L3"] = InverseChebyshevHighpassFilterSingleChannelNode.OrderTerminalName;
                    _terminalAliases["T0"] = InverseChebyshevHighpassFilterSingleChannelNode.ResetTerminalName;
                    _terminalAliases["R0"] = InverseChebyshevHighpassFilterSingleChannelNode.FilteredSignalTerminalName;
                    _terminalAliases["L4"] = InverseChebyshevHighpassFilterSingleChannelNode.ErrorInTerminalName;
                    _terminalAliases["R4"] = InverseChebyshevHighpassFilterSingleChannelNode.ErrorOutTerminalName;
                    _terminalAliases["B2"] = InverseChebyshevHighpassFilterSingleChannelNode.StopbandAttenuationTerminalName;
                }
                // Callers share this one dictionary, so a change made through it affects every
                // later reader.
                return _terminalAliases;
            }
        }
    }
}
