/*
 * Defines one diagram node for an elliptic lowpass filter over a single double analog waveform:
 * its terminals, its XML element name and the compiler node that stands for it. Create constructs
 * the node and runs Init, which adds nine terminals and lays them out once. AddParsedComponent
 * lets a saved terminal replace the default one with the same identifier. BuildDfirNode passes
 * this node and the terminal info to the compilation node of the same name, and GetTerminalAliases
 * builds its identifier-to-name map from the public name constants.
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
    /// Shares its overload string with the multiple-channel lowpass node, so both appear under one
    /// filter entry.
    /// </summary>
    [ExportOverloadInformation(@"NI:Analysis:Signal Processing:Elliptic Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EllipticLowpassFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        internal const string ElementName = "EllipticLowpassFilterSingleChannel";
        /// <summary>
        /// Written with single colons; the constructor parses the same path, written with
        /// double-colon separators, into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = @"NI:Analysis:Filtering:Elliptic Lowpass Filter (Waveform).gvi".NotLocalized();

        public EllipticLowpassFilterSingleChannelNode()
        {
            // Set in the constructor, so Target is already in place when Create calls Init.
            this.Target = QualifiedName.Parse(@"NI::Analysis::Filtering::Elliptic Lowpass Filter (Waveform).gvi".NotLocalized());
        }

        public override XName XmlElementName
        {
            // Must stay equal to the name and namespace given in the attribute on Create, so a
            // node written under this name is read back through that factory.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        [NationalInstruments.SourceModel.Persistence.XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static EllipticLowpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var component = new EllipticLowpassFilterSingleChannelNode();
            // Init runs before the node is returned, so its default terminals exist before any
            // saved terminal is added.
            component.Init(elementCreateInfo);
            return component;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base is initialised before the terminals below are added to it.
            base.Init(elementCreateInfo);
            {
                // The L0 input and the R0 output both use the single waveform type. L0 is the only
                // Required terminal.
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "L0", new NationalInstruments.Core.SMPoint(0f, 5f));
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
                // T0 sits at (15, 0); B1 and B2 sit at (25, 50) and (35, 50).
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new NationalInstruments.Core.SMPoint(15f, 0f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleAnalogWaveform, "R0", new NationalInstruments.Core.SMPoint(50f, 5f));
                // The output terminals also get TerminalUsage.Optional, the same as the other
                // terminals.
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                var dt = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B1", new NationalInstruments.Core.SMPoint(25f, 50f));
                dt.Usage = TerminalUsage.Optional;
                AddComponent(dt);
            }
            {
                // L4 and R4 form the error pair, both at second coordinate 45, on first
                // coordinates 0 and 50.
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
            // Called once, after the last of the nine terminals is added, so the layout covers all
            // of them.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            // Only NodeTerminal elements are matched against existing terminals; other elements go
            // straight to the base.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Example: a saved L3 terminal whose TerminalIdentifier matches the L3 made in
                // Init removes that one first, so only the saved L3 remains. With no match,
                // nothing is removed.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null) RemoveComponent(terminal);
            }
            base.AddParsedComponent(component);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compiler-side node of the same class name in another namespace, passing
            // this node, null and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EllipticLowpassFilterSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Public display names for the terminals, so other code can use these strings by name;
        /// GetTerminalAliases reads its values from these constants.
        /// </summary>
        public const string SignalTerminalName = "signal";
        public const string CutoffFrequencyTerminalName = "cutoff frequency";
        public const string OrderTerminalName = "order";
        public const string ResetTerminalName = "reset";
        public const string FilteredSignalTerminalName = "filtered signal";
        public const string PassbandRippleTerminalName = "passband ripple";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";
        public const string StopbandAttenuationTerminalName = "stopband attenuation";
        
        /// <summary>
        /// Shared by every instance; null until GetTerminalAliases is first read.
        /// </summary>
        private static volatile IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The map is filled in a local and stored in the volatile field with one
                // assignment, so a reader sees either null or a complete map. If two threads both
                // find null, each builds an equal map and the last write stays.
                if (_terminalAliases == null)
                {
                    var aliases = new Dictionary<string, string>();
                    // Nine entries, one for each terminal identifier created in Init.
                    aliases["L0"] = SignalTerminalName;
                    aliases["L1"] = CutoffFrequencyTerminalName;
                    aliases["L3"] = OrderTerminalName;
                    aliases["T0"] = ResetTerminalName;
                    aliases["R0"] = FilteredSignalTerminalName;
                    aliases["B1"] = PassbandRippleTerminalName;
                    aliases["L4"] = ErrorInTerminalName;
                    aliases["R4"] = ErrorOutTerminalName;
                    aliases["B2"] = StopbandAttenuationTerminalName;
                    _terminalAliases = aliases;
                }
                return _terminalAliases;
            }
        }
    }
}
