/*
 * Describes a single-channel on/off controller block as a diagram node. The constructor points the
 * node at its target function, and Create, the XML parser factory, builds a node and runs Init,
 * which adds ten scalar terminals and lays them out. When a saved node is loaded,
 * AddParsedComponent replaces each default terminal with the parsed terminal that has the same
 * identifier. At compile time BuildDfirNode hands this node and the terminal info to the
 * compiler-side node class of the same name. GetTerminalAliases maps the short terminal
 * identifiers to the readable names held in the string constants.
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
    /// Implementing IDfirBuilderNodeProvider lets the node produce its own compiler node through
    /// BuildDfirNode.
    /// </summary>
    [ExportOverloadInformation("NI:Control:OnOffController")]
    public sealed class OnOffControllerSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XmlElementName and the parser factory attribute on Create both use this name, so they
        /// stay in step; changing it changes which saved element is parsed into this class.
        /// </summary>
        internal const string ElementName = "OnOffControllerSingleChannel";
        /// <summary>
        /// Names the same gvi file as Target in the constructor, but with single-colon separators,
        /// while Target is parsed from a double-colon qualified name.
        /// </summary>
        internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Control:Controller:On-Off Controller (DBL).gvi");
        /// <summary>
        /// These ten constants are the readable names that GetTerminalAliases assigns to the ten
        /// terminal identifiers created in Init, one name per terminal.
        /// </summary>
        public const string SetpointTerminalName = "setpoint";
        public const string ProcessVariableTerminalName = "process variable";
        public const string ControllerHysteresisTerminalName = "controller hysteresis";
        public const string ResetTerminalName = "reset";
        public const string ActionTerminalName = "action";
        public const string OutputTerminalName = "output";
        public const string ErrorTerminalName = "error";
        public const string DtTerminalName = "dt";
        public const string MinimumONTimeTerminalName = "minimum ON time";
        public const string MinimumOFFTimeTerminalName = "minimum OFF time";
        
        public OnOffControllerSingleChannelNode()
        {
            // Target is set here, so every instance refers to the controller function even before
            // Init has run.
            Target = NationalInstruments.Core.QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Control::Controller::On-Off Controller (DBL).gvi"));
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Create has to call Init itself because the constructor only sets Target; without Init
        /// the node would have no terminals.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]  // Has to match the XML element name
        public static OnOffControllerSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            OnOffControllerSingleChannelNode node = new OnOffControllerSingleChannelNode();
            node.Init(elementCreateInfo);
            return node;
        }
        
        /// <summary>
        /// All terminals are scalar, for one channel. Only L1 is marked Optional; all others are
        /// Optional.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            NodeTerminal terminal;
            // The identifier letter matches the edge: L sits at x 0 (left), T at y 0 (top), R at x
            // 50 (right) and B at y 50 (bottom), with slots 10 units apart. No L2 is created, so
            // the y 25 slot on the left stays empty and L3 sits at (0, 35).
            terminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L0", new SMPoint(0, 5));
            // Every terminal in this Init, inputs and outputs alike, is given Usage Optional.
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0, 15));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L3", new SMPoint(0, 35));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            // T0 (reset) is Boolean and T1 (action) uses the OnOffAction type definition; all
            // other inputs are Double.
            terminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15, 0));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.OnOffAction, "T1", new SMPoint(25, 0));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            // The two outputs sit on the right edge: R0 (output) is Boolean and R1 (error) is
            // Double.
            terminal = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Boolean, "R0", new SMPoint(50, 5));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Double, "R1", new SMPoint(50, 15));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            // B0, B1 and B2 carry dt, minimum ON time and minimum OFF time along the bottom edge
            // at x 15, 25 and 35.
            terminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15, 50));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B1", new SMPoint(25, 50));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B2", new SMPoint(35, 50));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            // Layout runs once, after all ten terminals exist, so it works from the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            // Init has already added a default terminal for each identifier, so without this
            // removal a loaded node would hold two terminals with the same identifier; removing
            // the match first lets the parsed terminal take its place. Components that are not
            // NodeTerminal go straight to the base.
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
        /// The second constructor argument is passed as null; the compiler node receives only this
        /// source node and terminalInfo.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.OnOffControllerSingleChannelNode(
                this, null, terminalInfo);
        }
        
        #endregion
        
        public static System.Collections.Generic.IDictionary<string,string> GetTerminalAliases
        {
            get
            {
                // The dictionary is built on the first read and cached in the static field. Later
                // reads return that same instance, shared by all nodes of this class, so a caller
                // that modifies it changes it for every caller.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string,string>();
                    // For example, "L3" maps to "controller hysteresis", the terminal Init places
                    // at (0, 35).
                    _terminalAliases["L0"] = SetpointTerminalName;
                    _terminalAliases["L1"] = ProcessVariableTerminalName;
                    _terminalAliases["L3"] = ControllerHysteresisTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["T1"] = ActionTerminalName;
                    _terminalAliases["R0"] = OutputTerminalName;
                    _terminalAliases["R1"] = ErrorTerminalName;
                    _terminalAliases["B0"] = DtTerminalName;
                    _terminalAliases["B1"] = MinimumONTimeTerminalName;
                    _terminalAliases["B2"] = MinimumOFFTimeTerminalName;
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
