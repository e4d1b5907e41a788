using System;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// This is the same overload key as the multiple-gain academic node, so the two are offered as
    /// alternatives of one function.
    /// </summary>
    [ExportOverloadInformation("NI:Control:PID:PI:Academic")]
    public sealed class PIContinuousAcademicSingleGainMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This must equal the name in the XmlParserFactoryMethod attribute on Create. Saved
        /// diagrams store this element name, so renaming it stops existing files from loading as
        /// this node.
        /// </summary>
        internal const string ElementName = "PIContinuousAcademicSingleGainMultipleChannel";

        /// <summary>
        /// This names the same .gvi as Target in the constructor, but with single-colon separators
        /// instead of "::". Keep the two strings in step when either changes.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Control:Controller:PI Continuous Academic (DBL Array Single Gain).gvi");

        /// <summary>
        /// Default constructor initializes the Target property.
        /// </summary>
        public PIContinuousAcademicSingleGainMultipleChannelNode() : base()
        {
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Control::Controller::PI Continuous Academic (DBL Array Single Gain).gvi"));
        }
        
        /// <summary>
        /// Gets the name of the XML element associated with this class.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        
        /// <summary>
        /// XML parser factory method.
        /// </summary>
        /// <remarks>
        /// This method is used to create a new PIContinuousAcademicSingleGainMultipleChannelNode instance when parsing a *.gvi file.
        /// </remarks>
        [XmlParserFactoryMethod("PIContinuousAcademicSingleGainMultipleChannel", "http://www.ni.com/LabVIEW.VI")]
        public static PIContinuousAcademicSingleGainMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser builds the node through this method, so Init runs before any saved
            // terminals are parsed. AddParsedComponent relies on the default terminals already
            // being present.
            var element = new PIContinuousAcademicSingleGainMultipleChannelNode();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes the source model by adding all the node terminals.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            
            // The id prefix matches the edge set by the position: L at x=0, T at y=0, R at x=50, B
            // at y=50. Terminals on an edge are 10 units apart, starting at 5. The ids must match
            // the alias keys and the ids held in saved files.
            NodeTerminal _0 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0f, 5f));
            _0.Usage = TerminalUsage.Required;
            AddComponent(_0);
            NodeTerminal _1 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L1", new SMPoint(0f, 15f));
            _1.Usage = TerminalUsage.Required;
            AddComponent(_1);
            // A single gain set is applied to every channel. This is the only terminal that
            // differs from the multiple-gain node, where L2 is an array of gains.
            NodeTerminal _2 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PIGains, "L2", new SMPoint(0f, 25f));
            _2.Usage = TerminalUsage.Required;
            AddComponent(_2);
            
            NodeTerminal _3 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDOutputRange, "L3", new SMPoint(0f, 35f));
            _3.Usage = TerminalUsage.Optional;
            AddComponent(_3);
            
            NodeTerminal _4 = new NodeTerminal(Direction.Input, PFTypes.BooleanArray1D, "T0", new SMPoint(15f, 0f));
            _4.Usage = TerminalUsage.Optional;
            AddComponent(_4);
            NodeTerminal _5 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDManualControl, "T1", new SMPoint(25f, 0f));
            _5.Usage = TerminalUsage.Optional;
            AddComponent(_5);
            
            NodeTerminal _6 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50f, 5f));
            _6.Usage = TerminalUsage.Optional;
            AddComponent(_6);
            NodeTerminal _7 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50f, 15f));
            _7.Usage = TerminalUsage.Optional;
            AddComponent(_7);
            NodeTerminal _8 = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPIDActions, "R2", new SMPoint(50f, 25f));
            _8.Usage = TerminalUsage.Optional;
            AddComponent(_8);
            
            // dt is a scalar shared by all channels. With setpoint, process variable and gains, it
            // is one of the four required inputs.
            NodeTerminal _9 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
            _9.Usage = TerminalUsage.Required;
            AddComponent(_9);
            NodeTerminal _10 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "B1", new SMPoint(25f, 50f));
            _10.Usage = TerminalUsage.Optional;
            AddComponent(_10);
            
            NodeTerminal _11 = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "T2", new SMPoint(35f, 0f));
            _11.Usage = TerminalUsage.Optional;
            AddComponent(_11);
            
            // Layout runs only once every terminal has been added, so it sees the complete set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Called when a terminal is parsed for the loaded node to perform any additional pre or post processing.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // The default terminal created by Init with the same id is removed, so the
                // terminal read from the file replaces it instead of duplicating it. If no default
                // matches, the parsed terminal is just added.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                    RemoveComponent(existingTerminal);
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Build the DFIR (data flow intermediate representation) nodes corresponding to this node on the source model.
        /// </summary>
        /// <param name="terminalInfo">
        /// <see cref="PluginNodeTerminalInfo" /> which contains terminal information.
        /// </param>
        /// <param name="helper">
        /// <see cref="IPluginNodeDfirBuilderHelper" /> which contains information about compiler host and compiler options.
        /// </param>
        /// <returns>
        /// The DFIR <see cref="Node" /> corresponding to the current Node.
        /// </returns>
        /// <remarks>
        /// <para>
        /// This method is called during the application build process to build the DFIR representation of the node to compile. Your implementation of this method is responsible for
        /// registering any diagnostic messages you might need using the IMessageLogger interface that is accessible through the helper.Compilation.Environment.MessageLogger property. Errors are
        /// specifically not allowed as they are normally only notified if this node is missing or has a bad signature, which shouldn't be able to occur.
        /// </para>
        /// </remarks>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiled node is built from this source node and the terminal info. The helper
            // is not used here.
            return new Restricted.LabVIEW.Analysis.Compilation.PIContinuousAcademicSingleGainMultipleChannelNode(this, null, terminalInfo);
        }
        private static System.Collections.Generic.IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Gets the terminal aliases
        /// </summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is built on first access and then shared by all instances. Its keys
                // must equal the terminal ids used in Init. Dictionary.Add throws if a key is
                // repeated.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
                    _terminalAliases.Add("L0", "setpoint");
                    _terminalAliases.Add("L1", "process variable");
                    _terminalAliases.Add("L2", "PI gains");
                    _terminalAliases.Add("L3", "output range");
                    _terminalAliases.Add("T0", "reset");
                    _terminalAliases.Add("T1", "manual control");
                    _terminalAliases.Add("R0", "output");
                    _terminalAliases.Add("R1", "error");
                    _terminalAliases.Add("R2", "actions");
                    _terminalAliases.Add("B0", "dt");
                    _terminalAliases.Add("B1", "proportional weighting [beta]");
                    _terminalAliases.Add("T2", "feedforward input");
                }
                return _terminalAliases;
            }
        }
    }
}
