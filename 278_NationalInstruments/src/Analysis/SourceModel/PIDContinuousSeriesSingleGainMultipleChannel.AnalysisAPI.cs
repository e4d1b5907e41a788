/*
 * Describes a multi-channel, series-form continuous PID block in which one gain set serves every
 * channel. The constructor points the node at its target function, and Create, the XML parser
 * factory, builds a node and runs Init, which adds twelve terminals and lays them out. When a
 * saved node is loaded, AddParsedComponent replaces each default terminal with the parsed terminal
 * that has the same identifier. BuildDfirNode hands this node and the terminal info to the
 * compiler-side class of the same name, and GetTerminalAliases maps the identifiers to readable
 * names.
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
    /// PIDContinuousSeriesMultipleGainMultipleChannelNode exports this same overload key string.
    /// </summary>
    [ExportOverloadInformation("NI:Control:PID:PID:Series")]
    public sealed class PIDContinuousSeriesSingleGainMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XmlElementName and the parser factory attribute on Create both use this name; changing
        /// it changes which saved element is parsed into this class.
        /// </summary>
        internal const string ElementName = "PIDContinuousSeriesSingleGainMultipleChannel";
        /// <summary>
        /// Names the same gvi file as Target below, with single-colon separators instead of the
        /// double-colon qualified-name form.
        /// </summary>
        internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Control:Controller:PID Continuous Series (DBL Array Single Gain).gvi");
        
        public PIDContinuousSeriesSingleGainMultipleChannelNode()
        {
            // Target is fixed here, so every instance refers to the single-gain PID function
            // before Init runs.
            Target = NationalInstruments.Core.QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Control::Controller::PID Continuous Series (DBL Array Single Gain).gvi"));
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Create must call Init because the constructor adds no terminals.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]  // Has to match the XML element name
        public static PIDContinuousSeriesSingleGainMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            PIDContinuousSeriesSingleGainMultipleChannelNode node = new PIDContinuousSeriesSingleGainMultipleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }
        
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            NodeTerminal terminal;
            // The identifier letter matches the edge: L at x 0 (left), T at y 0 (top), R at x 50
            // (right), B at y 50 (bottom), with slots 10 units apart; for example, L3 is the
            // fourth left slot at (0, 35).
            terminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5));
            // Only L0, L1, L2 and B0 are Required; all of the other terminals are Optional.
            terminal.Usage = TerminalUsage.Required;
            AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "L1", new SMPoint(0, 15));
            terminal.Usage = TerminalUsage.Required;
            AddComponent(terminal);
            // L2 is a single PIDGains value rather than an array; this is the only terminal type
            // that differs from the multiple-gain node.
            terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIDGains, "L2", new SMPoint(0, 25));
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
            // T2 is added after B1 although it sits on the top edge at x 35, so component order
            // differs from position order.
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
            // removed before the base adds the parsed one; without this step a loaded node would
            // hold duplicate identifiers. Components that are not NodeTerminal go straight to the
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
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIDContinuousSeriesSingleGainMultipleChannelNode(
                this, null, terminalInfo);
        }
        
        #endregion
        
        public static System.Collections.Generic.IDictionary<string,string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on the first read and cached in the static field, and
                // every later caller gets the same mutable instance.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string,string>();
                    _terminalAliases["L0"] = "setpoint";
                    _terminalAliases["L1"] = "process variable";
                    // The alias stays "PID gains" even though this node takes a single gain set
                    // rather than an array.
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
