/*
 * Defines a diagram node for a Chebyshev bandpass filter that takes and returns one-dimensional
 * arrays of doubles. The constructor sets the target function. Init, called from the XML factory
 * Create, adds ten terminals at fixed hotspots and then lays out the method call. When a saved
 * node is read back, AddParsedComponent replaces each default terminal with the parsed terminal
 * that has the same identifier. BuildDfirNode hands the node to the compilation node of the same
 * class name, and GetTerminalAliases lazily maps terminal identifiers to readable names.
 */
using System;
using System.Linq;
using System.ComponentModel.Composition;
using System.Collections.Generic;

using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Controls;
using NationalInstruments.Shell;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.VI;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Function Chebyshev Bandpass Filter (DBL)
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Chebyshev Bandpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ChebyshevBandpassFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Serves both as the local name returned by XmlElementName and as the key in the parser
        /// factory attribute on Create, so the element this node writes is the element this factory
        /// is registered to read.
        /// </summary>
        internal const string ElementName = "ChebyshevBandpassFilterDBLArray";

        /// <summary>
        /// Initializes a new instance of the <see cref="ChebyshevBandpassFilterDBLArrayNode" /> class.
        /// </summary>
        public ChebyshevBandpassFilterDBLArrayNode()
        {
            // Target is set in the constructor, before Init, so it is in place on every instance
            // however the node is later initialized.
            this.Target = QualifiedName.Parse("NI::Analysis::Filtering::Chebyshev Bandpass Filter (DBL).gvi".NotLocalized());
        }

        /// <inheritdoc cref="Element.XmlElementName"/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// The XML parser factory method
        /// </summary>
        [XmlParserFactoryMethod(ElementName,"http://www.ni.com/LabVIEW.VI")]
        public static new ChebyshevBandpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The new modifier hides the base factory. The node is built and Init runs before the
            // node is returned, so the default terminals already exist when AddParsedComponent
            // later looks them up.
            var node = new ChebyshevBandpassFilterDBLArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base setup runs first. The terminals are then added in a fixed order, and
            // LayoutMethodCall with the Initialization reason runs only after the last terminal,
            // R4, has been added.
            base.Init(elementCreateInfo);
            // Hotspots place the terminals on the node's edges. L0 to L4 sit on the left at x=0,
            // with y stepping 5, 15, 25, 35 and 45. T0 sits on the top at (15, 0), B0 and B1 sit
            // on the bottom at y=50, and R0 and R4 sit on the right at x=50, level with L0 and L4.
            // L0 is the only terminal with Normal usage; the rest are Optional.
            var terminal_L0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0") { Hotspot = new SMPoint(0F, 5F), Usage = TerminalUsage.Normal };
            this.AddComponent(terminal_L0);
            // L0: signal
            var terminal_L1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1") { Hotspot = new SMPoint(0F, 15F), Usage = TerminalUsage.Optional };
            this.AddComponent(terminal_L1);
            // L1: low cutoff frequency
            var terminal_L2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2") { Hotspot = new SMPoint(0F, 25F), Usage = TerminalUsage.Optional };
            this.AddComponent(terminal_L2);
            // L2: high cutoff frequency
            var terminal_L3 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3") { Hotspot = new SMPoint(0F, 35F), Usage = TerminalUsage.Optional };
            this.AddComponent(terminal_L3);
            // L3: order
            var terminal_T0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0") { Hotspot = new SMPoint(15F, 0F), Usage = TerminalUsage.Optional };
            this.AddComponent(terminal_T0);
            // T0: reset
            var terminal_R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0") { Hotspot = new SMPoint(50F, 5F), Usage = TerminalUsage.Optional };
            this.AddComponent(terminal_R0);
            // R0: filtered signal
            var terminal_B0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0") { Hotspot = new SMPoint(15F, 50F), Usage = TerminalUsage.Optional };
            this.AddComponent(terminal_B0);
            // B0: sampling frequency
            var terminal_B1 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1") { Hotspot = new SMPoint(25F, 50F), Usage = TerminalUsage.Optional };
            this.AddComponent(terminal_B1);
            // B1: passband ripple
            var terminal_L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4") { Hotspot = new SMPoint(0F, 45F), Usage = TerminalUsage.Optional };
            this.AddComponent(terminal_L4);
            // L4: error in
            var terminal_R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4") { Hotspot = new SMPoint(50F, 45F), Usage = TerminalUsage.Optional };
            this.AddComponent(terminal_R4);
            // R4: error out
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Only NodeTerminal components take part in the replacement; any other component goes
            // straight to the base class.
            if (component is NodeTerminal parsedTerminal)
            {
                // Terminals are matched by TerminalIdentifier; for example, a parsed "L3" finds
                // the Int32 default "L3" made in Init. The default is removed before the parsed
                // terminal is added, so the node does not hold two terminals with one identifier.
                // If no default matches, FirstOrDefault gives null and the parsed terminal is just
                // added.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    // Remove default terminal
                    RemoveComponent(terminal);
                }
            }
            // This runs for every component after any removal, so the parsed terminal is the one
            // the node keeps.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// This identifier is kept as a plain string with single-colon separators, while the
        /// constructor's Target is parsed from a double-colon path.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Filtering:Chebyshev Bandpass Filter (DBL).gvi".NotLocalized();

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compilation node is given this source node and the terminal information, with
            // null as its second argument; the helper is not passed on.
            return new Restricted.LabVIEW.Analysis.Compilation.ChebyshevBandpassFilterDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Get the terminal aliases defined in this node.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on the first read and cached in the static field. Every
                // later call returns that same instance without copying it, so a change made by
                // one caller is seen by all later callers.
                if (_terminalAliases == null)
                {
                    // The ten keys are the terminal identifiers created in Init.
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "low cutoff frequency";
                    _terminalAliases["L2"] = "high cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["B1"] = "passband ripple";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }
        /// <summary>
        /// This stays null until GetTerminalAliases is first read and is shared by all instances of
        /// the class.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases = null;
    }
}
