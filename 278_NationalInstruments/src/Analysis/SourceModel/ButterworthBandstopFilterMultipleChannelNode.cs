/*
 * Models a diagram node that takes an array of double analog waveforms, two doubles, an Int32, a
 * Boolean and an error input, and yields a waveform array and an error output, bound to a .gvi
 * target. The XML parser reaches the node through Create, which constructs it and runs Init to lay
 * down the default terminals. While a saved node is read back, AddParsedComponent swaps each
 * default terminal for the parsed one with the same identifier. BuildDfirNode hands the node to
 * its compilation counterpart, and GetTerminalAliases maps the short terminal identifiers to
 * display names.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataManagement;
using Diagnostics = System.Diagnostics;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Multiple Channel Version of Butterworth Bandstop Filter
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Butterworth Bandstop Filter")]
    public sealed class ButterworthBandstopFilterMultipleChannelNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used both for XmlElementName and, as the same literal, in the XmlParserFactoryMethod
        /// attribute on Create, so saving and loading agree only while the two match.
        /// </summary>
        internal const string ElementName = "ButterworthBandstopFilterMultipleChannel";
        /// <summary>
        /// Stays null until GetTerminalAliases is first read and is then reused for the life of the
        /// process.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SourceModel.ButterworthBandstopFilterMultipleChannelNode" /> class.
        /// </summary>
        public ButterworthBandstopFilterMultipleChannelNode()
            : base()
        {
            // The target is parsed from the double-colon form of the name, while
            // FunctionIdentifier holds the single-colon form of the same .gvi.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Butterworth Bandstop Filter NChan (Waveform).gvi"));
        }

        /// <summary>
        /// Gets the <see cref="T:XName" /> (element name and namespace) of this element as it will be serialized to disk.
        /// </summary>
        /// <value>
        /// Element name and namespace.
        /// </value>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Create method for ButterworthBandstopFilterMultipleChannelNode
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        /// <returns>ButterworthBandstopFilterMultipleChannelNode</returns>
        [XmlParserFactoryMethod("ButterworthBandstopFilterMultipleChannel", "http://www.ni.com/LabVIEW.VI")]
        public static ButterworthBandstopFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var elem = new ButterworthBandstopFilterMultipleChannelNode();
            // Init must run before the node is returned, since the constructor alone adds no
            // terminals.
            elem.Init(elementCreateInfo);
            return elem;
        }

        /// <summary>
        /// Init the scripting node elements
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialisation runs first, and only then are the terminals added and laid out.
            base.Init(elementCreateInfo);
            // Only L0 is Required; every other input and both outputs are Optional. Inputs sit at
            // x = 0 every 10 units from y = 5 to y = 45, so L0 and L4 line up with R0 and R4 on
            // the right edge.
            AddComponent(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0.0f, 5.0f))
            {
                Usage = TerminalUsage.Required
            });
            AddComponent(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L2", new SMPoint(0.0f, 25.0f))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            });
            // T0 is placed on the top edge (y = 0) rather than with the left-edge inputs.
            AddComponent(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent(new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50.0f, 5.0f))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent(new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            });
			// Runs after all eight terminals exist, so the layout sees the full set.
			LayoutMethodCall();
        }

        /// <summary>
        /// Adds the given component in the order of appearance in the XML file.
        /// </summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not terminals go straight to the base with no replacement check.
            if (component is NodeTerminal parsedTerminal)
            {
                // Matches on TerminalIdentifier only, so a parsed "L3" replaces the Int32 "L3"
                // made by Init, even if its type differs. An identifier not created by Init finds
                // no match and is simply added.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    // Without this removal, the default terminal would stay alongside the parsed
                    // one under the same identifier.
                    RemoveComponent(terminal);
                }
            }
            base.AddParsedComponent(component);
        }


        /// <summary>
        /// Builds a DFIR node.
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo.</param>
        /// <param name="helper">The helper.</param>
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper argument is not passed on; the compilation node gets this source node, a
            // null second argument, and terminalInfo.
            return new Restricted.LabVIEW.Analysis.Compilation.ButterworthBandstopFilterMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// A standard way of accessing the VI terminal name aliases for this node.
        /// </summary>
        /// <value>
        /// The get terminal aliases.
        /// </value>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is built on first access only; later reads return the same dictionary
                // instance.
                if (ButterworthBandstopFilterMultipleChannelNode._terminalAliases == null)
                {
                    ButterworthBandstopFilterMultipleChannelNode._terminalAliases = new Dictionary<string, string>();
                    // Keys are exactly the eight identifiers created in Init, so each terminal has
                    // one alias; for example "R4" gives "error out".
                    ButterworthBandstopFilterMultipleChannelNode._terminalAliases["L0"] = "signal";
                    ButterworthBandstopFilterMultipleChannelNode._terminalAliases["L1"] = "low cutoff frequency";
                    ButterworthBandstopFilterMultipleChannelNode._terminalAliases["L2"] = "high cutoff frequency";
                    ButterworthBandstopFilterMultipleChannelNode._terminalAliases["L3"] = "order";
                    ButterworthBandstopFilterMultipleChannelNode._terminalAliases["L4"] = "error in";
                    ButterworthBandstopFilterMultipleChannelNode._terminalAliases["T0"] = "reset";
                    ButterworthBandstopFilterMultipleChannelNode._terminalAliases["R0"] = "filtered signal";
                    ButterworthBandstopFilterMultipleChannelNode._terminalAliases["R4"] = "error out";
                }
                return ButterworthBandstopFilterMultipleChannelNode._terminalAliases;
            }
        }
        /// <summary>
        /// Names the same .gvi as Target but with single-colon separators, and is set once when the
        /// class is initialised.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Butterworth Bandstop Filter NChan (Waveform).gvi");
    }
}
