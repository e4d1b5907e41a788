/*
 * Models a multi-channel PD controller call that takes one gain setting for all channels as a
 * source node. The constructor sets the call target, and Create runs Init, which adds twelve
 * optional default terminals and lays the call out. When a node is parsed, AddParsedComponent
 * replaces each default terminal with the saved terminal of the same identifier. BuildDfirNode
 * passes the node to the compilation node of the same name, and GetTerminalAliases gives readable
 * names for the identifiers. The terminal set matches the array-gain variant except that L2 takes
 * a single PDGains value.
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
    /// Node that represents the PD Continuous Parallel (DBL Array Single Gain).gvi polymorphic node
    /// </summary>
    [ExportOverloadInformation("NI:Control:PID:PD:Parallel")]
    public sealed class PDContinuousParallelSingleGainMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Public constructor.
        /// </summary>
        public PDContinuousParallelSingleGainMultipleChannelNode()
        {
            // The target path uses '::' separators; FunctionIdentifier names the same function
            // with ':' separators.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Control::Controller::PD Continuous Parallel (DBL Array Single Gain).gvi"));
        }

        #region XmlElementName

        /// <summary>
        /// Gets the serialized XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Pairs ElementName with the VI namespace, the same pair the parser attribute on
                // Create uses, so saved elements of this name come back through Create.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Create runs Init after the constructor; without Init the node would have a target but no
        /// terminals.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static PDContinuousParallelSingleGainMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new PDContinuousParallelSingleGainMultipleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// Finishes initialization for parsed or constructed node
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Identifier letters match edges. L inputs are at x=0 with y=5 to 35 in steps of 10, T
            // inputs at y=0, R outputs at x=50 and B inputs at y=50.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0.0f, 5.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L1", new SMPoint(0.0f, 15.0f)) { Usage = TerminalUsage.Optional });
            // L2 uses the scalar PDGains typedef, while L0, L1 and the other per-channel terminals
            // are arrays, so one gain setting is applied to every channel.
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PDGains, "L2", new SMPoint(0.0f, 25.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDOutputRange, "L3", new SMPoint(0.0f, 35.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.BooleanArray1D, "T0", new SMPoint(15.0f, 0.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDManualControl, "T1", new SMPoint(25.0f, 0.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50.0f, 5.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50.0f, 15.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPIDActions, "R2", new SMPoint(50.0f, 25.0f)) { Usage = TerminalUsage.Optional });
            // B0 is a single double, not an array, unlike the other data terminals.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15.0f, 50.0f)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDSetpointWeighting, "B1", new SMPoint(25.0f, 50.0f)) { Usage = TerminalUsage.Optional });
            // T2 is declared last but placed on the top edge at x=35, beside T0 at 15 and T1 at
            // 25.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "T2", new SMPoint(35.0f, 0.0f)) { Usage = TerminalUsage.Optional });
            // Layout follows only once all twelve terminals have been added.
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
                // Init has already added the defaults by the time parsed terminals arrive, so a
                // default with the same identifier is removed first. A saved "T1" replaces the
                // default T1 instead of sitting beside it, and only the first match is removed. A
                // terminal whose identifier matches no default is added as is.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                    RemoveComponent(existingTerminal);
            }
            // Non-terminal components skip the removal step and go straight to the base handler.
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
            // Creates the compilation-side node of the same name from this node and terminalInfo,
            // with null for the middle argument.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PDContinuousParallelSingleGainMultipleChannelNode(this, null, terminalInfo);
        }
        #endregion

        /// <summary>
        /// Returns twelve entries, one for each identifier created in Init; the L2 name is the same
        /// as in the array-gain variant.
        /// </summary>
        public static IDictionary<String, String> GetTerminalAliases
        {
            get
            {
                // Built on first read and then reused, and shared by every instance through the
                // static field.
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
        /// Used by both XmlElementName and the parser attribute, so one change renames the saved
        /// element for writing and reading.
        /// </summary>
        internal const string ElementName = "PDContinuousParallelSingleGainMultipleChannel";
        /// <summary>
        /// Null until the alias property is first read.
        /// </summary>
        private static IDictionary<String, String> _terminalAliases = null;
        /// <summary>
        /// Uses ':' separators, unlike the '::' path parsed into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Control:Controller:PD Continuous Parallel (DBL Array Single Gain).gvi");
    }
}
