/*
 * Defines a diagram node for a continuous PD controller whose data terminals are arrays and whose
 * gains input takes an array of PD gains, and turns it into a DFIR node for compilation. Create
 * builds the node and then calls Init, which adds twelve fixed terminals and lays them out. When a
 * saved node is read back, AddParsedComponent swaps each default terminal for the parsed one with
 * the same identifier. BuildDfirNode wraps the node in a compilation-side class of the same name,
 * and GetTerminalAliases maps each terminal identifier to a readable name through one dictionary
 * shared by all instances.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// The single-gain variant carries the same key string, so both classes export under one shared
    /// overload identifier.
    /// </summary>
    [ExportOverloadInformation("NI:Control:PID:PD:Academic")]
    public sealed class PDContinuousAcademicMultipleGainMultipleChannelNode : BaseAnalysisNode,
                                IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used both as the tag returned by XmlElementName and as the tag the factory attribute on
        /// Create is registered for, so renaming it changes which saved elements map to this class.
        /// </summary>
        internal const string ElementName = "PDContinuousAcademicMultipleGainMultipleChannel";
        /// <summary>
        /// Uses single-colon separators, unlike the double-colon path the constructor parses into
        /// Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Control:Controller:PD Continuous Academic (DBL Array).gvi".NotLocalized();
        /// <summary>
        /// Stays null until GetTerminalAliases is first read; being static, one dictionary serves
        /// every instance.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        public PDContinuousAcademicMultipleGainMultipleChannelNode()
        {
            // The constructor sets only Target and adds no terminals; those come from Init.
            Target = QualifiedName.Parse("NI::Analysis::Control::Controller::PD Continuous Academic (DBL Array).gvi".NotLocalized());
        }

        /// <summary>
        /// XML namespace qualified tag.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }

        /// <summary>
        /// Persistence factory method for PDContinuousAcademicMultipleGainMultipleChannelNode.
        /// </summary>
        /// <param name="elementCreateInfo">The <see cref="IElementCreateInfo"/>.</param>
        /// <returns>The <see cref="PDContinuousAcademicMultipleGainMultipleChannelNode"/>.</returns>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static PDContinuousAcademicMultipleGainMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new PDContinuousAcademicMultipleGainMultipleChannelNode();

            // Terminals exist only after this call, so any code path that builds the node must run
            // Init before touching Terminals.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs first; twelve terminals follow, nine inputs and three
            // outputs, with four of them (L0, L1, L2 and B0) marked Required.
            base.Init(elementCreateInfo);

            //add inputs
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5)) { Usage = TerminalUsage.Required });//setpoint
            // Positions follow the identifier letter: L terminals sit at x 0 from y 5 down in
            // steps of 10 (L3 at y 35), T along the top at y 0, R at x 50, and B along the bottom
            // at y 50.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L1", new SMPoint(0, 15)) { Usage = TerminalUsage.Required });//process variable
            // Gains arrive as an array type here, where the single-gain variant takes one PDGains
            // value; every other terminal matches between the two classes.
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPDGains, "L2", new SMPoint(0, 25)) { Usage = TerminalUsage.Required });//PD gains
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDOutputRange, "L3", new SMPoint(0, 35)));//output range
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.BooleanArray1D, "T0", new SMPoint(15, 0)));//reset
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDManualControl, "T1", new SMPoint(25, 0)));//manual control
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5)));//output
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50, 15)));//error
            AddComponent(new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfPIDActions, "R2", new SMPoint(50, 25)));//actions
            // dt is the only scalar input on this node; every other data terminal carries an array
            // type.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50)) { Usage = TerminalUsage.Required });//dt
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDSetpointWeighting, "B1", new SMPoint(25, 50)));//setpoint weighting
            // T2 is added last although it sits on the top edge beside T0 and T1, at x 35.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "T2", new SMPoint(35, 0)));//feedforward input

            // Layout runs only after every terminal has been added, so it works on the full set.
            LayoutMethodCall();
        }

        /// <inheritdoc/>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not terminals skip the search and go straight to the base.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null) // Since node may already contain one terminal edited by init, remove the init one so parsing doesn't create two terminals with same identifier
            {
                // Find existing terminal to be removed, difficult to search using the id directly
                var existing =
                    Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

                // For example, a parsed L3 replaces the L3 that Init added, so the terminal count
                // stays the same instead of growing by one, and the kept terminal carries whatever
                // type and usage the saved data held.
                if (existing != null)
                {
                    RemoveComponent(existing);
                }
            }

            // Runs for every component, matched or not, after any duplicate has been removed.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Given a set of arguments, return the built DFIR Node.
        /// </summary>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Each call creates a new compilation-side node, passing this source node, null as the
            // second argument, and the terminal info.
            return new Restricted.LabVIEW.Analysis.Compilation.PDContinuousAcademicMultipleGainMultipleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets the pretty names for every terminal of the node.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on the first read and reused on every read after that.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys must match the identifiers given to NodeTerminal in Init; an identifier
                    // left out here has no alias.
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

                // Every read returns the same dictionary instance.
                return _terminalAliases;
            }
        }
    }
}
