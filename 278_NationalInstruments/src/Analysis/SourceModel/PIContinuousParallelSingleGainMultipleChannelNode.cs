/*
 * Describes a block-diagram node for the PI Continuous Parallel (DBL Array Single Gain) function,
 * which shares its overload id with the multiple-gain node above. Its setpoint, process variable
 * and most other data terminals take arrays, but L2 takes one PIGains value and B0 a scalar
 * Double. Create, the XML parser factory, constructs the node and runs Init to add twelve
 * terminals with fixed identifiers, types and positions. While a saved node is read,
 * AddParsedComponent swaps each default terminal for the parsed one with the same identifier.
 * BuildDfirNode hands the node to its compile-side counterpart, and GetTerminalAliases builds its
 * identifier-to-name map before publishing it.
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
using Restricted = NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
namespace NationalInstruments.Analysis.SourceModel
{

    /// <summary>
    /// Represents the PI Continuous Parallel (DBL Array Single Gain).gvi.
    /// </summary>
    [ExportOverloadInformation(overloadId:"NI:Control:PID:PI:Parallel")]
    public sealed class PIContinuousParallelSingleGainMultipleChannelNode : BaseAnalysisNode,
         IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XML element name; it matches the XmlParserFactoryMethod attribute on Create, so saved
        /// elements of this name are read back through Create.
        /// </summary>
        internal const string ElementName = "PIContinuousParallelSingleGainMultipleChannel";
        /// <summary>
        /// Single-colon function identifier, distinct from the double-colon path the constructor
        /// parses into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Control:Controller:PI Continuous Parallel (DBL Array Single Gain).gvi");
        /// <summary>
        /// Static cache for GetTerminalAliases, assigned only once its dictionary is fully built.
        /// </summary>
        private static IDictionary<string,string> _terminalAliases;
        /// <summary>
        /// Initializes a new instance of the <see cref="PIContinuousParallelSingleGainMultipleChannelNode"/> class.
        /// </summary>
        public PIContinuousParallelSingleGainMultipleChannelNode()
            : base()
        {
            // Double-colon path to the called function, parsed into a QualifiedName.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Control::Controller::PI Continuous Parallel (DBL Array Single Gain).gvi"));
        }
        /// <summary>
        /// Gets the XName for this source component.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Same element name and namespace as registered on Create.
                return XName.Get(ElementName,"http://www.ni.com/LabVIEW.VI");
            }
        }
        /// <summary>
        /// Creates a source component using the given source model element.
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>The new PIContinuousParallelSingleGainMultipleChannelNode that represents the creation.</returns>
        [XmlParserFactoryMethod("PIContinuousParallelSingleGainMultipleChannel", "http://www.ni.com/LabVIEW.VI")]
        public static PIContinuousParallelSingleGainMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var sourceComponent = new PIContinuousParallelSingleGainMultipleChannelNode();
            // Init adds the default terminals before any parsed children are added.
            sourceComponent.Init(elementCreateInfo);
            return sourceComponent;
        }
        /// <summary>
        /// This method initializes the node when it has just been created.
        /// </summary>
        /// <param name="elementCreateInfo">Data to use when initializing this element.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is attached.
            base.Init(elementCreateInfo);
            // Define Terminals
            NodeTerminal L0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0f, 5f));
            // L0, L1, L2 and B0 are the Required terminals; the rest are Optional.
            L0.Usage = TerminalUsage.Required;
            AddComponent(L0);
            NodeTerminal L1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.DoubleArray1D, "L1", new SMPoint(0f, 15f));
            L1.Usage = TerminalUsage.Required;
            AddComponent(L1);
            // L2 is the one input that takes a single gains cluster instead of an array, unlike
            // the multiple-gain node, where L2 is ArrayOfPIGains.
            NodeTerminal L2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.PIGains, "L2", new SMPoint(0f, 25f));
            L2.Usage = TerminalUsage.Required;
            AddComponent(L2);
            NodeTerminal L3 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDOutputRange, "L3", new SMPoint(0f, 35f));
            L3.Usage = TerminalUsage.Optional;
            AddComponent(L3);
            // T0, T1 and T2 sit on the y=0 row at x=15, 25 and 35.
            NodeTerminal T0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.BooleanArray1D, "T0", new SMPoint(15f, 0f));
            T0.Usage = TerminalUsage.Optional;
            AddComponent(T0);
            NodeTerminal T1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.ArrayOfPIDManualControl, "T1", new SMPoint(25f, 0f));
            T1.Usage = TerminalUsage.Optional;
            AddComponent(T1);
            // Outputs R0 to R2 sit at x=50, ten units apart from y=5.
            NodeTerminal R0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50f, 5f));
            R0.Usage = TerminalUsage.Optional;
            AddComponent(R0);
            NodeTerminal R1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50f, 15f));
            R1.Usage = TerminalUsage.Optional;
            AddComponent(R1);
            NodeTerminal R2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, TypedefsForAnalysisNodes.ArrayOfPIDActions, "R2", new SMPoint(50f, 25f));
            R2.Usage = TerminalUsage.Optional;
            AddComponent(R2);
            // B0 is a scalar Double at x=15, y=50, next to the array-typed B1 at x=25.
            NodeTerminal B0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f));
            B0.Usage = TerminalUsage.Required;
            AddComponent(B0);
            NodeTerminal B1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.DoubleArray1D, "B1", new SMPoint(25f, 50f));
            B1.Usage = TerminalUsage.Optional;
            AddComponent(B1);
            NodeTerminal T2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.DoubleArray1D, "T2", new SMPoint(35f, 0f));
            T2.Usage = TerminalUsage.Optional;
            AddComponent(T2);
            // Called once, after every terminal is added, so the layout pass sees the complete
            // set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// Adds a parsed component.
        /// </summary>
        /// <param name="component">The component to be parsed.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Non-terminal components skip the replacement step and go straight to the base class.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // remove existing terminal, if one exists
                NationalInstruments.SourceModel.Terminal oldTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // A terminal with the same identifier, usually one added by Init, is removed
                // first, so each identifier stays unique and the parsed terminal takes its place.
                if (oldTerminal != null)
                {
                    RemoveComponent(oldTerminal);
                }
            }
            // Adds the component after any duplicate terminal has been removed.
            base.AddParsedComponent(component);
        }
        /// <summary>
        /// Builds the DFIR node for this node.
        /// </summary>
        /// <param name="terminalInfo">The terminal info</param>
        /// <param name="helper">The helper</param>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the compile-side node of the same class name, passing this node and
            // terminalInfo, with null as the second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.PIContinuousParallelSingleGainMultipleChannelNode(this, null, terminalInfo);
        }
        /// <summary>
        /// Retrieves the dictionary of LabVIEW Terminal names to the aliases exposed to the block diagram..
        /// </summary>
        public static IDictionary<string,string> GetTerminalAliases
        {
            get
            {
                // Built on first access and reused afterward; the keys are the identifiers created
                // in Init.
                if (_terminalAliases == null)
                {
                    // The map is filled in a local first, so the field never points at a partly
                    // filled dictionary.
                    var aliases = new Dictionary<string, string>();
                    aliases["L0"] = "setpoint";
                    aliases["L1"] = "process variable";
                    aliases["L2"] = "PI gains";
                    aliases["L3"] = "output range";
                    aliases["T0"] = "reset";
                    aliases["T1"] = "manual control";
                    aliases["R0"] = "output";
                    aliases["R1"] = "error";
                    aliases["R2"] = "actions";
                    aliases["B0"] = "dt";
                    // B1 is named proportional weighting [beta] on the diagram.
                    aliases["B1"] = "proportional weighting [beta]";
                    aliases["T2"] = "feedforward input";
                    // Volatile.Write publishes the completed map, so a thread that reads a
                    // non-null field finds all twelve entries present. If two threads both pass
                    // the null check, each builds its own map and the last write wins, and both
                    // maps hold the same entries.
                    System.Threading.Volatile.Write(ref _terminalAliases, aliases);
                }
                // Callers share this one instance, so a change made through it is seen by every
                // later reader.
                return _terminalAliases;
            }
        }
    }
}
