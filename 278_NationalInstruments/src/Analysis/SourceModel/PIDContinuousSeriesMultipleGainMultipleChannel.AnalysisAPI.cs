/*
 * Describes a multi-channel, series-form continuous PID block in which each channel has its own
 * gains. The constructor points the node at its target function, and Create, the XML parser
 * factory, builds a node and runs Init, which adds twelve terminals, mostly arrays, and lays them
 * out. When a saved node is loaded, AddParsedComponent replaces each default terminal with the
 * parsed terminal that has the same identifier. BuildDfirNode hands this node and the terminal
 * info to the compiler-side class of the same name, and GetTerminalAliases maps the identifiers to
 * readable names.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
    #region API Node Interface
    
    /// <summary>
    /// PIDContinuousSeriesSingleGainMultipleChannelNode exports the same overload key string.
    /// </summary>
    [ExportOverloadInformation("NI:Control:PID:PID:Series")]
    public sealed class PIDContinuousSeriesMultipleGainMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XmlElementName and the parser factory attribute on Create both use this name; changing
        /// it changes which saved element is parsed into this class.
        /// </summary>
        internal const string ElementName = "PIDContinuousSeriesMultipleGainMultipleChannel";
        /// <summary>
        /// Names the same gvi file as Target below, but with single-colon separators instead of the
        /// double-colon form parsed into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Control:Controller:PID Continuous Series (DBL Array).gvi");
        
        public PIDContinuousSeriesMultipleGainMultipleChannelNode()
        {
            // Setting Target in the constructor makes every instance refer to the PID function
            // before Init runs.
            Target = NationalInstruments.Core.QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Control::Controller::PID Continuous Series (DBL Array).gvi"));
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Create must call Init because the constructor only sets Target and adds no terminals.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]  // Has to match the XML element name
        public static PIDContinuousSeriesMultipleGainMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            PIDContinuousSeriesMultipleGainMultipleChannelNode node = new PIDContinuousSeriesMultipleGainMultipleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }
        
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            NodeTerminal terminal;
            // The identifier letter matches the edge: L at x 0 (left), T at y 0 (top), R at x 50
            // (right), B at y 50 (bottom), with slots 10 units apart starting at 5 or 15; for
            // example, L2 is the third left slot at (0, 25).
            terminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5));
            // Only L0, L1, L2 and B0 are Required; all of the other terminals are Optional.
            terminal.Usage = TerminalUsage.Required;
            AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "L1", new SMPoint(0, 15));
            terminal.Usage = TerminalUsage.Required;
            AddComponent(terminal);
            // ArrayOfPIDGains takes one gain set per channel; this is the type difference from the
            // single-gain node, which uses PIDGains here.
            terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDGains, "L2", new SMPoint(0, 25));
            terminal.Usage = TerminalUsage.Required;
            AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDOutputRange, "L3", new SMPoint(0, 35));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            // T0 (reset) is one Boolean per channel, and T1 (manual control) is an array type
            // definition.
            terminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.BooleanArray1D, "T0", new SMPoint(15, 0));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDManualControl, "T1", new SMPoint(25, 0));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            // The outputs R0 (output), R1 (error) and R2 (actions) stack down the right edge at y
            // 5, 15 and 25.
            terminal = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R1", new SMPoint(50, 15));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPIDActions, "R2", new SMPoint(50, 25));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            // B0 (dt) is a scalar Double shared by all channels, unlike the array-typed channel
            // inputs, and it is Required.
            terminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15, 50));
            terminal.Usage = TerminalUsage.Required;
            AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDSetpointWeighting, "B1", new SMPoint(25, 50));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            // T2 is added last, after B1, even though it sits on the top edge at x 35, so the
            // order of the components differs from their position order.
            terminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "T2", new SMPoint(35, 0));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            // Layout runs once, after all twelve terminals exist.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            // Init has already added a default terminal for each identifier, so the match is
            // removed before the base adds the parsed one; otherwise a loaded node would hold two
            // terminals per identifier. Components that are not NodeTerminal skip straight to the
            // base.
            if (parsedTerminal != null)
            {
                // See if there is a matching predecessor terminal
                Terminal matchingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (matchingTerminal != null)
                {
                    // Remove the preceding matching terminal
                    RemoveComponent(matchingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        #region IDfirBuilderNodeProvider Members

        /// <summary>
        /// The second constructor argument is passed as null; only this source node and
        /// terminalInfo reach the compiler node.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIDContinuousSeriesMultipleGainMultipleChannelNode(
                this, null, terminalInfo);
        }
        
        #endregion
        
        public static System.Collections.Generic.IDictionary<string,string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on the first read and cached in the static field, and
                // the same mutable instance is returned to every caller afterwards.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string,string>();
                    // Names here are string literals; the same twelve identifier-to-name pairs
                    // appear in the single-gain node.
                    _terminalAliases["L0"] = "setpoint";
                    _terminalAliases["L1"] = "process variable";
                    _terminalAliases["L2"] = "PID gains";
                    _terminalAliases["L3"] = "output range";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["T1"] = "manual control";
                    _terminalAliases["R0"] = "output";
                    _terminalAliases["R1"] = "error";
                    _terminalAliases["R2"] = "actions";
                    _terminalAliases["B0"] = "dt";
                    _terminalAliases["B1"] = "setpoint weighting";
                    // The last pair matches the last terminal added in Init.
                    _terminalAliases["T2"] = "feedforward input";
                }
                
                return _terminalAliases;
            }
        }
        /// <summary>
        /// Stays null until GetTerminalAliases is first read.
        /// </summary>
        private static System.Collections.Generic.IDictionary<string,string> _terminalAliases;
    }
    #endregion
}
