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
    /// Single Channel Version of Butterworth Bandstop Filter
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Butterworth Bandstop Filter")]
    public sealed class ButterworthBandstopFilterSingleChannelNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name written to and read from disk; it must match the string in the
        /// XmlParserFactoryMethod attribute on Create, or saved diagrams holding this node will not
        /// load back into this class.
        /// </summary>
        internal const string ElementName = "ButterworthBandstopFilterSingleChannel";
        /// <summary>
        /// Name of the &quot;signal&quot; terminal.
        /// </summary>
        public const string SignalTerminalName = "signal";
        /// <summary>
        /// Name of the &quot;low cutoff frequency&quot; terminal.
        /// </summary>
        public const string LowCutoffFrequencyTerminalName = "low cutoff frequency";
        /// <summary>
        /// Name of the &quot;high cutoff frequency&quot; terminal.
        /// </summary>
        public const string HighCutoffFrequencyTerminalName = "high cutoff frequency";
        /// <summary>
        /// Name of the &quot;order&quot; terminal.
        /// </summary>
        public const string OrderTerminalName = "order";
        /// <summary>
        /// Name of the &quot;error in&quot; terminal.
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        /// <summary>
        /// Name of the &quot;reset&quot; terminal.
        /// </summary>
        public const string ResetTerminalName = "reset";
        /// <summary>
        /// Name of the &quot;filtered signal&quot; terminal.
        /// </summary>
        public const string FilteredSignalTerminalName = "filtered signal";
        /// <summary>
        /// Name of the &quot;error out&quot; terminal.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        /// <summary>
        /// Filled lazily on first read of GetTerminalAliases and shared by every instance; nothing
        /// here guards that first fill against two threads at once.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:SourceModel.ButterworthBandstopFilterSingleChannelNode" /> class.
        /// </summary>
        public ButterworthBandstopFilterSingleChannelNode()
            : base()
        {
            // Library routine this node calls. It uses double-colon separators, while
            // FunctionIdentifier below names the same routine with single colons, so a rename must
            // update both strings.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Butterworth Bandstop Filter (Waveform).gvi"));
        }

        /// <summary>
        /// Gets the <see cref="T:XName" /> (element name and namespace) of this element as it will be serialized to disk.
        /// </summary>
        /// <value>
        /// Element name and namespace.
        /// </value>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Create method for ButterworthBandstopFilterSingleChannelNode
        /// </summary>
        /// <param name="elementCreateInfo">The element create information.</param>
        /// <returns>ButterworthBandstopFilterSingleChannelNode</returns>
        [XmlParserFactoryMethod("ButterworthBandstopFilterSingleChannel", "http://www.ni.com/LabVIEW.VI")]
        public static ButterworthBandstopFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var elem = new ButterworthBandstopFilterSingleChannelNode();
            // Init runs here instead of in the constructor so the terminals are built with the
            // create info the parser supplies.
            elem.Init(elementCreateInfo);
            return elem;
        }

        /// <summary>
        /// Init the scripting node elements
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Terminal identifiers such as "L0" and "R4" are the keys written to disk and used in
            // GetTerminalAliases. Renaming one breaks both the load of saved files and the alias
            // lookup.
            AddComponent(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0.0f, 5.0f))
            {
                Usage = TerminalUsage.Required
            });
            // The low and high cutoffs are doubles and order is Int32. All three are optional, so
            // the called routine falls back to its own defaults when they are left unwired.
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
            // The reset input sits on the top edge at x = 15, while the other inputs run down the
            // left edge every 10 units from y = 5 to y = 45.
            AddComponent(new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f))
            {
                Usage = TerminalUsage.Optional
            });
            // Outputs sit on the right edge at x = 50. They reuse the y positions of L0 and L4, so
            // each output lines up with its matching input.
            AddComponent(new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50.0f, 5.0f))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent(new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            });
			// Runs only after every terminal has been added, so the layout sees the full set of
			// terminals.
			LayoutMethodCall();
        }

        /// <summary>
        /// Adds the given component in the order of appearance in the XML file.
        /// </summary>
        /// <param name="component">The component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // During load the parser may supply a terminal with an identifier Init already
            // created. The default one is removed first so the saved terminal replaces it and the
            // identifier never appears twice.
            if (component is NodeTerminal parsedTerminal)
            {
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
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
            // The compiler node gets this model node and the terminal info; the second argument is
            // always null here.
            return new Restricted.LabVIEW.Analysis.Compilation.ButterworthBandstopFilterSingleChannelNode(this, null, terminalInfo);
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
                // Checked each time, but the dictionary is built only once. Callers share the same
                // instance, so any change a caller makes to it is seen by every node of this type.
                if (ButterworthBandstopFilterSingleChannelNode._terminalAliases == null)
                {
                    ButterworthBandstopFilterSingleChannelNode._terminalAliases = new Dictionary<string, string>();
                    ButterworthBandstopFilterSingleChannelNode._terminalAliases["L0"] = SignalTerminalName;
                    ButterworthBandstopFilterSingleChannelNode._terminalAliases["L1"] = LowCutoffFrequencyTerminalName;
                    ButterworthBandstopFilterSingleChannelNode._terminalAliases["L2"] = HighCutoffFrequencyTerminalName;
                    ButterworthBandstopFilterSingleChannelNode._terminalAliases["L3"] = OrderTerminalName;
                    ButterworthBandstopFilterSingleChannelNode._terminalAliases["L4"] = ErrorInTerminalName;
                    ButterworthBandstopFilterSingleChannelNode._terminalAliases["T0"] = ResetTerminalName;
                    ButterworthBandstopFilterSingleChannelNode._terminalAliases["R0"] = FilteredSignalTerminalName;
                    ButterworthBandstopFilterSingleChannelNode._terminalAliases["R4"] = ErrorOutTerminalName;
                }
                return ButterworthBandstopFilterSingleChannelNode._terminalAliases;
            }
        }
        /// <summary>
        /// Names the same routine as Target, written with single-colon separators.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Butterworth Bandstop Filter (Waveform).gvi");
    }
}
