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
using Restricted = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
namespace NationalInstruments.Analysis.SourceModel
{

    /// <summary>
    /// Represents the PD Continuous Academic (DBL).gvi.
    /// </summary>
    [ExportOverloadInformation(overloadId:"NI:Control:PID:PD:Academic")]
    public sealed class PDContinuousAcademicSingleChannelNode : BaseAnalysisNode,
         IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name for saving and loading; it must match the XmlParserFactoryMethod attribute
        /// on Create.
        /// </summary>
        internal const string ElementName = "PDContinuousAcademicSingleChannel";
        /// <summary>
        /// Single-colon form of the function name, whereas Target in the constructor uses double
        /// colons.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Control:Controller:PD Continuous Academic (DBL).gvi");
        private static IDictionary<string,string> _terminalAliases;
        /// <summary>
        /// The name of the setpoint terminal.
        /// </summary>
        public const string SetpointTerminalName = @"setpoint";
        /// <summary>
        /// The name of the process variable terminal.
        /// </summary>
        public const string ProcessVariableTerminalName = @"process variable";
        /// <summary>
        /// The name of the PD gains terminal.
        /// </summary>
        public const string PDGainsTerminalName = @"PD gains";
        /// <summary>
        /// The name of the output range terminal.
        /// </summary>
        public const string OutputRangeTerminalName = @"output range";
        /// <summary>
        /// The name of the reset terminal.
        /// </summary>
        public const string ResetTerminalName = @"reset";
        /// <summary>
        /// The name of the manual control terminal.
        /// </summary>
        public const string ManualControlTerminalName = @"manual control";
        /// <summary>
        /// The name of the output terminal.
        /// </summary>
        public const string OutputTerminalName = @"output";
        /// <summary>
        /// The name of the error terminal.
        /// </summary>
        public const string ErrorTerminalName = @"error";
        /// <summary>
        /// The name of the actions terminal.
        /// </summary>
        public const string ActionsTerminalName = @"actions";
        /// <summary>
        /// The name of the dt terminal.
        /// </summary>
        public const string DtTerminalName = @"dt";
        /// <summary>
        /// The name of the setpoint weighting terminal.
        /// </summary>
        public const string SetpointWeightingTerminalName = @"setpoint weighting";
        /// <summary>
        /// The name of the feedforward input terminal.
        /// </summary>
        public const string FeedforwardInputTerminalName = @"feedforward input";
        /// <summary>
        /// Initializes a new instance of the <see cref="PDContinuousAcademicSingleChannelNode"/> class.
        /// </summary>
        public PDContinuousAcademicSingleChannelNode()
            : base()
        {
            // Target uses the double-colon form of the same function as FunctionIdentifier.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Control::Controller::PD Continuous Academic (DBL).gvi"));
        }
        /// <summary>
        /// Gets the XName for this source component.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Namespace must match the factory attribute so that saving and loading agree.
                return XName.Get(ElementName,"http://www.ni.com/LabVIEW.VI");
            }
        }
        /// <summary>
        /// Creates a source component using the given source model element.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The new PDContinuousAcademicSingleChannelNode that represents the creation.</returns>
        [XmlParserFactoryMethod("PDContinuousAcademicSingleChannel", "http://www.ni.com/LabVIEW.VI")]
        public static PDContinuousAcademicSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var sourceComponent = new PDContinuousAcademicSingleChannelNode();
            // Init runs here so that nodes from the parser have all default terminals before saved
            // ones replace them.
            sourceComponent.Init(elementCreateInfo);
            return sourceComponent;
        }
        /// <summary>
        /// This method initializes the node when it has just been created.
        /// </summary>
        /// <param name="elementCreateInfo">Data to use when initializing this element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Define Terminals
            NodeTerminal L0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "L0", new SMPoint(0f, 5f));
            L0.Usage = TerminalUsage.Required;
            AddComponent(L0);
            NodeTerminal L1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f));
            L1.Usage = TerminalUsage.Required;
            AddComponent(L1);
            // PD gains type; the alias is "PD gains", not "PI gains".
            NodeTerminal L2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.PDGains, "L2", new SMPoint(0f, 25f));
            L2.Usage = TerminalUsage.Required;
            AddComponent(L2);
            NodeTerminal L3 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.PIDOutputRange, "L3", new SMPoint(0f, 35f));
            L3.Usage = TerminalUsage.Optional;
            AddComponent(L3);
            // Reset is a single boolean here, not an array.
            NodeTerminal T0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f));
            T0.Usage = TerminalUsage.Optional;
            AddComponent(T0);
            NodeTerminal T1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.PIDManualControl, "T1", new SMPoint(25f, 0f));
            T1.Usage = TerminalUsage.Optional;
            AddComponent(T1);
            NodeTerminal R0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Double, "R0", new SMPoint(50f, 5f));
            R0.Usage = TerminalUsage.Optional;
            AddComponent(R0);
            NodeTerminal R1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Double, "R1", new SMPoint(50f, 15f));
            R1.Usage = TerminalUsage.Optional;
            AddComponent(R1);
            NodeTerminal R2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, TypedefsForAnalysisNodes.PIDActions, "R2", new SMPoint(50f, 25f));
            R2.Usage = TerminalUsage.Optional;
            AddComponent(R2);
            // dt is required, like setpoint, process variable and gains. All other inputs are
            // optional.
            NodeTerminal B0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
            B0.Usage = TerminalUsage.Required;
            AddComponent(B0);
            // B1 is a setpoint weighting typedef, where the PI nodes take a double array named
            // beta weighting.
            NodeTerminal B1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.PIDSetpointWeighting, "B1", new SMPoint(25f, 50f));
            B1.Usage = TerminalUsage.Optional;
            AddComponent(B1);
            NodeTerminal T2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "T2", new SMPoint(35f, 0f));
            T2.Usage = TerminalUsage.Optional;
            AddComponent(T2);
            // Layout runs after every terminal is added.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// Adds a parsed component.
        /// </summary>
        /// <param name="component">The component to be parsed.</param>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // remove existing terminal, if one exists
                NationalInstruments.SourceModel.Terminal oldTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (oldTerminal != null)
                {
                    RemoveComponent(oldTerminal);
                }
            }
            // Components that are not terminals are passed on unchanged.
            base.AddParsedComponent(component);
        }
        /// <summary>
        /// Builds the DFIR node for this node.
        /// </summary>
        /// <param name="terminalInfo">The terminal info</param>
        /// <param name="helper">The helper</param>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper is not used. The second constructor argument is passed as null.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PDContinuousAcademicSingleChannelNode(this, null, terminalInfo);
        }
        /// <summary>
        /// Retrieves the dictionary of LabVIEW Terminal names to the aliases exposed to the block diagram..
        /// </summary>
        public static IDictionary<string,string> GetTerminalAliases
        {
            get
            {
                // Lazy static cache, built once without a lock and shared by all instances. Values
                // must match the terminal name constants above.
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
                    // Same string as SetpointWeightingTerminalName.
                    _terminalAliases["B1"] = "setpoint weighting";
                    _terminalAliases["T2"] = "feedforward input";
                }
                return _terminalAliases;
            }
        }
    }
}
