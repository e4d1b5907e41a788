using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Compiler;
using NationalInstruments.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Block diagram node representing the "P Continuous Academic (DBL).gvi" sub VI.
    /// </summary>
    [ExportOverloadInformation("NI:Control:PID:P")]
    public sealed class PContinuousAcademicSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Matches the name in XmlParserFactoryMethod on Create; renaming breaks loading of saved
        /// diagrams.
        /// </summary>
        internal const string ElementName = "PContinuousAcademicSingleChannel";
        /// <summary>
        /// The function path lists Analysis and Control, while ExportOverloadInformation on the
        /// class uses the Control PID path; each string is used separately.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Control:Controller:P Continuous Academic (DBL).gvi");
        /// <summary>
        /// Lazily built on first read and shared by every instance, with no lock around the null
        /// check.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Method name for terminal <see cref="SetpointTerminalName"/>.
        /// </summary>
        public const string SetpointTerminalName = "setpoint";

        /// <summary>
        /// Method name for terminal <see cref="ProcessVariableTerminalName"/>.
        /// </summary>
        public const string ProcessVariableTerminalName = "process variable";

        /// <summary>
        /// Method name for terminal <see cref="ProportionalGainTerminalName"/>.
        /// </summary>
        public const string ProportionalGainTerminalName = "proportional gain";

        /// <summary>
        /// Method name for terminal <see cref="OutputRangeTerminalName"/>.
        /// </summary>
        public const string OutputRangeTerminalName = "output range";

        /// <summary>
        /// Method name for terminal <see cref="ResetTerminalName"/>.
        /// </summary>
        public const string ResetTerminalName = "reset";

        /// <summary>
        /// Method name for terminal <see cref="ManualControlTerminalName"/>.
        /// </summary>
        public const string ManualControlTerminalName = "manual control";

        /// <summary>
        /// Method name for terminal <see cref="OutputTerminalName"/>.
        /// </summary>
        public const string OutputTerminalName = "output";

        /// <summary>
        /// Method name for terminal <see cref="ErrorTerminalName"/>.
        /// </summary>
        public const string ErrorTerminalName = "error";

        /// <summary>
        /// Method name for terminal <see cref="ActionsTerminalName"/>.
        /// </summary>
        public const string ActionsTerminalName = "actions";

        /// <summary>
        /// Method name for terminal <see cref="DtTerminalName"/>.
        /// </summary>
        public const string DtTerminalName = "dt";

        /// <summary>
        /// Method name for terminal <see cref="ProportionalWeightingBetaTerminalName"/>.
        /// </summary>
        public const string ProportionalWeightingBetaTerminalName = "proportional weighting [beta]";

        /// <summary>
        /// Method name for terminal <see cref="FeedforwardInputTerminalName"/>.
        /// </summary>
        public const string FeedforwardInputTerminalName = "feedforward input";

        /// <summary>
        /// Initializes a new instance of the <see cref="PContinuousAcademicSingleChannelNode"/> class.
        /// </summary>
        public PContinuousAcademicSingleChannelNode()
        {
            // These properties must match with those defined in the base VI
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Control::Controller::P Continuous Academic (DBL).gvi"));
        }
        
        /// <inheritdoc cref="BaseAnalysisNode.XmlElementName" />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        
        /// <summary>
        /// Static factory method that <see cref="Persister"/> uses to create instances of <see cref="PContinuousAcademicSingleChannelNode"/>.
        /// </summary>
        /// <param name="elementCreateInfo">Contains information for initializing the object.</param>
        /// <returns>A new instance of PContinuousAcademicSingleChannelNode.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static PContinuousAcademicSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new PContinuousAcademicSingleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }
        
        /// <inheritdoc />
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization first; the twelve terminals follow, and layout runs once after
            // them.
            base.Init(elementCreateInfo);

            // These terminals must match those defined in the base VI.
            // The method is being constructed in "New" mode, all terminals are added to the method.
            NodeTerminal setpointTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint( 0.0f, 5.0f));
            // Setpoint, process variable, proportional gain and dt (B0) are the four Required
            // terminals; the others are Optional.
            setpointTerminal.Usage = TerminalUsage.Required;
			AddComponent(setpointTerminal);
			
            NodeTerminal processVariableTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint( 0.0f, 15.0f));
            processVariableTerminal.Usage = TerminalUsage.Required;
			AddComponent(processVariableTerminal);
			
            NodeTerminal proportionalGainTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint( 0.0f, 25.0f));
            proportionalGainTerminal.Usage = TerminalUsage.Required;
			AddComponent(proportionalGainTerminal);
			
            NodeTerminal outputRangeTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDOutputRange, "L3", new SMPoint( 0.0f, 35.0f));
            outputRangeTerminal.Usage = TerminalUsage.Optional;
			AddComponent(outputRangeTerminal);
			
            NodeTerminal resetTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint( 15.0f, 0.0f));
            resetTerminal.Usage = TerminalUsage.Optional;
			AddComponent(resetTerminal);
			
            // Top-edge terminals share y = 0 and step by 10 in x: T0 at 15, T1 at 25, T2 at 35.
            NodeTerminal manualControlTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDManualControl, "T1", new SMPoint( 25.0f, 0.0f));
            manualControlTerminal.Usage = TerminalUsage.Optional;
			AddComponent(manualControlTerminal);
			
            NodeTerminal outputTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint( 50.0f, 5.0f));
            outputTerminal.Usage = TerminalUsage.Optional;
			AddComponent(outputTerminal);
			
            // This "error" is a Double output, not an error cluster like the resample nodes' error
            // out.
            NodeTerminal errorTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint( 50.0f, 15.0f));
            errorTerminal.Usage = TerminalUsage.Optional;
			AddComponent(errorTerminal);
			
            NodeTerminal actionsTerminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.PIDActions, "R2", new SMPoint( 50.0f, 25.0f));
            actionsTerminal.Usage = TerminalUsage.Optional;
			AddComponent(actionsTerminal);
			
            // dt sits on the bottom edge as B0 but is Required.
            NodeTerminal dtTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint( 15.0f, 50.0f));
            dtTerminal.Usage = TerminalUsage.Required;
			AddComponent(dtTerminal);
			
            NodeTerminal proportionalWeightingBetaTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint( 25.0f, 50.0f));
            proportionalWeightingBetaTerminal.Usage = TerminalUsage.Optional;
			AddComponent(proportionalWeightingBetaTerminal);
			
            // T2 is added last but placed on the top edge after T0 and T1; its identifier sets the
            // position, not the order of addition.
            NodeTerminal feedforwardInputTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint( 35.0f, 0.0f));
            feedforwardInputTerminal.Usage = TerminalUsage.Optional;
			AddComponent(feedforwardInputTerminal);
			
            // One layout pass after all twelve terminals are added.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
         /// <summary>
        /// Adds a parsed terminal
        /// </summary>
        /// <param name="component"></param>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            
            // The terminal declarations may have appeared after layout terminal element in the xml and thus
            // may have been auto-generated, replace with an exact match with usage and location if found
            if(parsedTerminal != null)
            {
                // Match on identifier only; the earlier terminal is removed so the parsed
                // terminal's saved usage and location replace it without a duplicate identifier.
                Terminal autoGeneratedTerminal = Terminals.FirstOrDefault(t => (t.TerminalIdentifier == parsedTerminal.TerminalIdentifier));
                if (autoGeneratedTerminal != null)
                {
                    RemoveComponent(autoGeneratedTerminal);
                }
            }

            // Reached for every component, whether or not a terminal was replaced.
            base.AddParsedComponent(component);
        }
        
        #region Dfir Builder Factory

        /// <inheritdoc />
        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compiler node of the same name, with null as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PContinuousAcademicSingleChannelNode(this, null, terminalInfo);
        }

        #endregion

        /// <summary>
        /// A dictionary of node terminal names and corresponding alternative Dfir names.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built only on first access, and the same dictionary is returned afterwards.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys must match the identifiers in Init. Entries follow the order the
                    // terminals were added there, so T2 comes last.
                    _terminalAliases["L0"] = PContinuousAcademicSingleChannelNode.SetpointTerminalName;
                    _terminalAliases["L1"] = PContinuousAcademicSingleChannelNode.ProcessVariableTerminalName;
                    _terminalAliases["L2"] = PContinuousAcademicSingleChannelNode.ProportionalGainTerminalName;
                    _terminalAliases["L3"] = PContinuousAcademicSingleChannelNode.OutputRangeTerminalName;
                    _terminalAliases["T0"] = PContinuousAcademicSingleChannelNode.ResetTerminalName;
                    _terminalAliases["T1"] = PContinuousAcademicSingleChannelNode.ManualControlTerminalName;
                    _terminalAliases["R0"] = PContinuousAcademicSingleChannelNode.OutputTerminalName;
                    _terminalAliases["R1"] = PContinuousAcademicSingleChannelNode.ErrorTerminalName;
                    _terminalAliases["R2"] = PContinuousAcademicSingleChannelNode.ActionsTerminalName;
                    _terminalAliases["B0"] = PContinuousAcademicSingleChannelNode.DtTerminalName;
                    _terminalAliases["B1"] = PContinuousAcademicSingleChannelNode.ProportionalWeightingBetaTerminalName;
                    _terminalAliases["T2"] = PContinuousAcademicSingleChannelNode.FeedforwardInputTerminalName;
                }

                return _terminalAliases;
            }
        }
    }
}
