/*
 * Models a multi-channel PD controller call as a source node. The constructor sets the call's
 * target, and Create runs Init, which adds twelve default terminals and lays the call out. During
 * parsing, AddParsedComponent swaps each saved terminal in for the default with the same
 * identifier. BuildDfirNode hands the finished node to a compilation node of the same name, and
 * GetTerminalAliases maps the short terminal identifiers to readable names. Every terminal carries
 * array data except the scalar B0, and all are optional.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Node that represents the PD Continuous Parallel (DBL Array).gvi polymorphic node
    /// </summary>
    [ExportOverloadInformation("NI:Control:PID:PD:Parallel")]
    public sealed class PDContinuousParallelMultipleGainMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public PDContinuousParallelMultipleGainMultipleChannelNode()
        {
            // The target uses '::' separators, unlike the ':'-separated FunctionIdentifier at the
            // end of the class, though both spell the same function path.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Control::Controller::PD Continuous Parallel (DBL Array).gvi"));
        }

        #region XmlElementName

        /// <summary>
        /// Gets the serialized XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Uses the same ElementName and namespace pair as the parser attribute on Create,
                // so an element saved under this name is read back through Create.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Create calls Init right after construction; a node made with the constructor alone has a
        /// target but no terminals yet.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static PDContinuousParallelMultipleGainMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new PDContinuousParallelMultipleGainMultipleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Finishes initialization for parsed or constructed node
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Each identifier's letter follows its edge. L terminals sit at x=0 with y=5, 15, 25
            // and 35, T terminals at y=0, R outputs at x=50 and B inputs at y=50, with neighbours
            // 10 units apart.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0.0f, 5.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L1", new SMPoint(0.0f, 15.0f)) { Usage = TerminalUsage.Optional });
            // L2, L3, T1, R2 and B1 take array typedefs from TypedefsForAnalysisNodes rather than
            // built-in PFTypes, so their element shapes are defined there.
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPDGains, "L2", new SMPoint(0.0f, 25.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDOutputRange, "L3", new SMPoint(0.0f, 35.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.BooleanArray1D, "T0", new SMPoint(15.0f, 0.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDManualControl, "T1", new SMPoint(25.0f, 0.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50.0f, 5.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50.0f, 15.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPIDActions, "R2", new SMPoint(50.0f, 25.0f)) { Usage = TerminalUsage.Optional });
            // B0 is the only scalar terminal; every other input and output here is an array.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15.0f, 50.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDSetpointWeighting, "B1", new SMPoint(25.0f, 50.0f)) { Usage = TerminalUsage.Optional });
            // T2 is added after the bottom terminals but sits on the top edge at x=35, after T0 at
            // 15 and T1 at 25.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "T2", new SMPoint(35.0f, 0.0f)) { Usage = TerminalUsage.Optional });
            // Layout runs only after all twelve terminals exist, with Initialization as the
            // reason.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Adds a component while parsing a node
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // During the parsing process we need to remove any default terminals that we replace with custom labels
            if (component is NodeTerminal parsedTerminal)
            {
                // Parsed terminals arrive after Init has already added its defaults, so the
                // default with the same identifier is removed first. For a saved "L2", the default
                // L2 goes and the parsed one takes its place, leaving one L2. Only the first match
                // is removed, and a parsed terminal with an identifier no default has is simply
                // added.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                    RemoveComponent(existingTerminal);
            }
            // Every parsed component, terminal or not, still goes on to the base handler.
            base.AddParsedComponent(component);
        }
        #endregion

        #region Dfir Builder
        /// <summary>
        /// Builds DFIR node for the node after the node has been compiled.
        /// </summary>
        /// <param name="terminalInfo">PluginNodeTerminalInfo</param>
        /// <param name="helper">IPluginNodeDfirBuilderHelper</param>
        /// <returns>DFIR node</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Wraps this source node and the terminal info in the compilation-side node of the
            // same name, passing null as the middle constructor argument.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PDContinuousParallelMultipleGainMultipleChannelNode(this, null, terminalInfo);
        }
        #endregion

        /// <summary>
        /// Maps each of the twelve identifiers created in Init to a display name.
        /// </summary>
        public static IDictionary<String, String> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on first access, and later calls return the same
                // instance. Because the field is static, all nodes of this class share it.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "setpoint";
                    _terminalAliases["L1"] = "process variable";
                    _terminalAliases["L2"] = "PD gains";
                    _terminalAliases["L3"] = "output range";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["T1"] = "manual control";
                    _terminalAliases["R0"] = "output";
                    _terminalAliases["R1"] = "error";
                    _terminalAliases["R2"] = "actions";
                    _terminalAliases["B0"] = "dt";
                    _terminalAliases["B1"] = "setpoint weighting";
                    _terminalAliases["T2"] = "feedforward input";
                }
                return _terminalAliases;
            }
        }

        /// <summary>
        /// Shared by XmlElementName and the parser attribute on Create; changing it changes the
        /// saved element name on both sides.
        /// </summary>
        internal const string ElementName = "PDContinuousParallelMultipleGainMultipleChannel";
        /// <summary>
        /// Stays null until GetTerminalAliases is first read.
        /// </summary>
        private static IDictionary<String, String> _terminalAliases = null;
        /// <summary>
        /// Uses ':' separators, while the Target in the constructor is parsed from the '::' form.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Control:Controller:PD Continuous Parallel (DBL Array).gvi");

    }
}
