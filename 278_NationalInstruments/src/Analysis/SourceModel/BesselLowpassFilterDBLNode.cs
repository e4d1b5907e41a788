/*
 * Defines a method-call diagram node for the scalar double form of a Bessel lowpass filter,
 * exported under the overload name shared with the complex-valued nodes here. The constructor
 * records the called function, and Create follows it with Init, which adds eight optional
 * terminals and then lays out the call. AddParsedComponent makes a terminal read from text take
 * the place of any terminal already holding its identifier. BuildDfirNode turns the node into its
 * compilation counterpart, and GetTerminalAliases lazily builds one static map from identifiers to
 * readable names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents a node that calls Bessel Lowpass Filter (Scalar DBL).gvi
    /// </summary>
    [NationalInstruments.SourceModel.ExportOverloadInformation("NI:Analysis:Signal Processing:Bessel Lowpass Filter")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class BesselLowpassFilterDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Shared by XmlElementName and the parser factory attribute on Create, which ties the
        /// serialized element to this class.
        /// </summary>
        internal const string ElementName = "BesselLowpassFilterDBL";
        /// <summary>
        /// A single-colon form of the function name; Target is set from a separate double-colon
        /// string in the constructor.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized(@"NI:Analysis:Filtering:Bessel Lowpass Filter (Scalar DBL).gvi");
        /// <summary>
        /// Filled on the first read of GetTerminalAliases, and null before that.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases = null;
        
        /// <summary>
        /// Creates a new instance of the BesselLowpassFilterDBLNode class.
        /// </summary>
        public BesselLowpassFilterDBLNode()
        {
            // Assigned in the constructor, so Target is present before Init and before any
            // parsing.
            this.Target = QualifiedName.Parse(@"NI::Analysis::Filtering::Bessel Lowpass Filter (Scalar DBL).gvi".NotLocalized());
        }
        
        /// <summary>
        /// Gets the XmlName of the object xml element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Must use the same name and namespace as the factory attribute on Create for
                // round trips through text to reach that method.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        /// <summary>
        /// Creates a new BesselLowpassFilterDBLNode object. This is used when parsing the node from text.
        /// </summary>
        [XmlParserFactoryMethod(BesselLowpassFilterDBLNode.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static BesselLowpassFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new BesselLowpassFilterDBLNode();
            node.Init(elementCreateInfo);
            return node;
        }
        
        /// <summary>
        /// Initializes the node.
        /// </summary>
        /// <param name="elementCreateInfo">The information used to create the element.</param>
        /// <remarks>This is used when parsing the node from text.</remarks>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Signal and result are plain doubles here. The inputs at x 0 take y 5, 15, 35 and 45,
            // T0 and B0 sit at x 15 on the top and bottom edges, and the two outputs sit at x 50
            // opposite L0 and L4.
            var terminal0 = new NodeTerminal(Direction.Input, PFTypes.Double, @"L0", new SMPoint(0, 5));
            // The scalar signal input is the only terminal marked Optional.
            terminal0.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal0);
            var terminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, @"L1", new SMPoint(0, 15));
            terminal1.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal1);
            // These identifier strings are the keys used by GetTerminalAliases and by the matching
            // in AddParsedComponent, so renaming one breaks both.
            var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Int32, @"L3", new SMPoint(0, 35));
            terminal2.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal2);
            var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Error, @"L4", new SMPoint(0, 45));
            terminal4.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal4);
            var terminal5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, @"T0", new SMPoint(15, 0));
            terminal5.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal5);
            var terminal3 = new NodeTerminal(Direction.Output, PFTypes.Double, @"R0", new SMPoint(50, 5));
            terminal3.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal3);
            var terminal7 = new NodeTerminal(Direction.Output, PFTypes.Error, @"R4", new SMPoint(50, 45));
            terminal7.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal7);
            var terminal6 = new NodeTerminal(Direction.Input, PFTypes.Double, @"B0", new SMPoint(15, 50));
            terminal6.Usage = TerminalUsage.Optional;
            this.AddComponent(terminal6);
            // Runs after the last of the eight terminals is added, with Initialization as the
            // reason.
            this.LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// If an existing terminal, for example one from Init, has the parsed terminal's
        /// TerminalIdentifier, it is removed before the base adds the parsed one. The node then
        /// holds the parsed version under that identifier. Only the first match is removed, and
        /// non-terminal components skip the check.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // if we the terminal already exists, we remove the one in Terminals
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    this.RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }
        
        /// <summary>
        /// Called when the overloaded method call node is selected on a diagram. Builds and returns a DFIR node for BesselLowpassFilterDBLNode.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Forwards this node and terminalInfo to the compilation node, with null as the second
            // argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.BesselLowpassFilterDBLNode(this, null, terminalInfo);
        }
        
        /// <summary>
        /// Additional information needed for the Express Map.
        /// </summary>
        /// <remarks>Internal API</remarks>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built once on the first read; every later read returns the same mutable
                // dictionary, so any change to it is shared by all readers.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Maps each identifier from Init to its display name; for example, L0 maps to
                    // signal and R0 maps to filtered signal.
                    _terminalAliases["L0"] = @"signal";
                    _terminalAliases["L1"] = @"cutoff frequency";
                    _terminalAliases["L3"] = @"order";
                    _terminalAliases["L4"] = @"error in";
                    _terminalAliases["T0"] = @"reset";
                    _terminalAliases["R0"] = @"filtered signal";
                    _terminalAliases["R4"] = @"error out";
                    _terminalAliases["B0"] = @"sampling frequency";
                }
                return _terminalAliases;
            }
        }
    }
}
