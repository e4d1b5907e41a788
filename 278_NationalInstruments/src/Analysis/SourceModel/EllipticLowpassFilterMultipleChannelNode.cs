/*
 * Defines one diagram node for an elliptic lowpass filter over a 1D array of double analog
 * waveforms: its terminals, its XML element name and the compiler node that stands for it. Create
 * constructs the node and runs Init, which adds nine terminals and then lays them out once.
 * AddParsedComponent lets a saved terminal replace the default one with the same identifier,
 * BuildDfirNode passes this node and the terminal info to the compilation node of the same name,
 * and GetTerminalAliases maps each terminal identifier to its display name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// The overload string is the same one used by the single-channel lowpass node, so both are
    /// listed under one filter entry.
    /// </summary>
    [ExportOverloadInformation(@"NI:Analysis:Signal Processing:Elliptic Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EllipticLowpassFilterMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        internal const string ElementName = "EllipticLowpassFilterMultipleChannel";
        /// <summary>
        /// Written with single colons; the constructor parses the same path, written with
        /// double-colon separators, into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = @"NI:Analysis:Filtering:Elliptic Lowpass Filter NChan (Waveform).gvi".NotLocalized();

        public EllipticLowpassFilterMultipleChannelNode()
        {
            // Target is set here, so Create's Init call already sees it.
            this.Target = QualifiedName.Parse(@"NI::Analysis::Filtering::Elliptic Lowpass Filter NChan (Waveform).gvi".NotLocalized());
        }

        public override XName XmlElementName
        {
            // Must stay equal to the name and namespace in the attribute on Create, so a node
            // written under this name is read back through that factory.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static EllipticLowpassFilterMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var component = new EllipticLowpassFilterMultipleChannelNode();
            // Init runs before the node is returned, so the default terminals exist before saved
            // terminals are added.
            component.Init(elementCreateInfo);
            return component;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base is set up first; the terminals below are added on top of it.
            base.Init(elementCreateInfo);
            {
                // Both the L0 input and the R0 output use the waveform array type, so the filtered
                // result has the same type as the input. L0 is the only Required terminal.
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, "L0", new NationalInstruments.Core.SMPoint(0f, 5f));
                dt.Usage = TerminalUsage.Required;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new NationalInstruments.Core.SMPoint(0f, 15f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new NationalInstruments.Core.SMPoint(0f, 35f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                // T0 sits at (15, 0); B1 and B2 sit at (25, 50) and (35, 50), and no terminal uses
                // (15, 50) in this node.
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new NationalInstruments.Core.SMPoint(15f, 0f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveformArray1D, "R0", new NationalInstruments.Core.SMPoint(50f, 5f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B1", new NationalInstruments.Core.SMPoint(25f, 50f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                // L4 and R4 are the error pair; both sit at second coordinate 45, on opposite
                // first coordinates 0 and 50.
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0f, 45f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50f, 45f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B2", new NationalInstruments.Core.SMPoint(35f, 50f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            // Called after the ninth terminal is added, so the layout covers the complete set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            // Non-terminal elements skip the search and go straight to the base.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Example: when a saved B2 terminal arrives, the B2 made in Init has the same
                // TerminalIdentifier and is removed first, leaving one B2. With no match, nothing
                // is removed.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null) RemoveComponent(terminal);
            }
            base.AddParsedComponent(component);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compiler-side node of the same class name in another namespace, passing
            // this node, null and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticLowpassFilterMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Static, so one map serves every instance; it stays null until GetTerminalAliases is
        /// first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled on the first read only; afterwards the same dictionary object is
                // returned.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Nine entries, one for each terminal identifier created in Init.
                    _terminalAliases["L0"] = @"signal";
                    _terminalAliases["L1"] = @"cutoff frequency";
                    _terminalAliases["L3"] = @"order";
                    _terminalAliases["T0"] = @"reset";
                    _terminalAliases["R0"] = @"filtered signal";
                    _terminalAliases["B1"] = @"passband ripple";
                    _terminalAliases["L4"] = @"error in";
                    _terminalAliases["R4"] = @"error out";
                    _terminalAliases["B2"] = @"stopband attenuation";
                }
                return _terminalAliases;
            }
        }
    }
}
