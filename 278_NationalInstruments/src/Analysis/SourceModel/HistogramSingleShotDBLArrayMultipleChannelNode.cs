/*
 * Defines a diagram node for a histogram function that takes a two-dimensional array of doubles.
 * Both the parameterless constructor and the XML factory `Create` set the target function.
 * `Create` then calls `Init`, which adds thirteen terminals and lays out the call. When a saved
 * diagram is read, `AddParsedComponent` swaps any terminal made by `Init` for the parsed terminal
 * with the same identifier. `BuildDfirNode` wraps this node in a compilation node for DFIR, and a
 * static table maps the short terminal identifiers to readable names.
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
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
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
    /// Represents an element in the diagram for the function Histogram &amp; Graph (DBL Array) (single-Shot).
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Math:Statistics:HistogramSingleShot")]
    public sealed class HistogramSingleShotDBLArrayMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    { 
        /// <summary>
        /// Name of element.
        /// </summary>
        internal const string ElementName = "HistogramSingleShotDBLArrayMultipleChannel";
        
        /// <summary>
        /// Kept apart from the constructor's `Target` path, which uses double-colon separators and
        /// a different prefix; both strings end in the same file name.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Statistics:Histogram (single-shot)(2D DBL).gvi");
        
        /// <summary>
        /// Initializes a new instance and sets its target function.
        /// </summary>
        public HistogramSingleShotDBLArrayMultipleChannelNode()
        {
            // Set in the constructor, so every instance, including those from `Create`, has its
            // target before `Init` runs.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Statistics::Histogram (single-shot)(2D DBL).gvi"));
        }
        
        /// <summary>
        /// XName of the element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // The element name and namespace must match the `XmlParserFactoryMethod` attribute
                // on `Create`, so that elements written with this name are read back through that
                // factory.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        /// <summary>
        /// Create a new node.
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static HistogramSingleShotDBLArrayMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new HistogramSingleShotDBLArrayMultipleChannelNode();
            // Called after construction because the constructor adds no terminals; a node built
            // without this call has none of the terminals set up in `Init`.
            node.Init(elementCreateInfo);
            return node;
        }
        
        /// <summary>
        /// A dictionary mapping Terminal names to the new aliases
        /// This is used for deserializing older VIs which contain
        /// terminal renames while preserving terminal renames in newer VIs.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on the first read and cached in the static field, so every later read
                // returns the same dictionary instance, and any change a caller makes to it is
                // seen by all callers.
                if (_terminalAliases is null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the identifiers given to the terminals in `Init`: `L` for left-edge
                    // inputs at x 0, `R` for right-edge outputs at x 50, `T` for the top input at
                    // y 0 and `B` for the bottom-edge terminals at y 50.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "number of bins";
                    _terminalAliases["L2"] = "maximum";
                    _terminalAliases["L3"] = "minimum";
                    _terminalAliases["T1"] = "output representation";
                    _terminalAliases["R0"] = "histogram";
                    _terminalAliases["R1"] = "actual number of bins";
                    _terminalAliases["R2"] = "actual maximum";
                    _terminalAliases["R3"] = "actual minimum";
                    // `B0` is an input while `B2` is an output, even though both sit on the bottom
                    // edge.
                    _terminalAliases["B0"] = "inclusion";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "samples outside";
                }
                
                return _terminalAliases;
            }
        }
        
        /// <summary>
        /// Backing field for `GetTerminalAliases`; it stays null until that property is first read.
        /// </summary>
        static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// Inits the specified element from create info.
        /// </summary>
        /// <param name="elementCreateInfo">create info.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);
            
            // Only this signal input is `Required`; the other twelve terminals are `Optional`. The
            // left-edge inputs sit at y 5, 15, 25, 35 and 45, ten units apart.
            NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray2D, "L0", new SMPoint(0F, 5F));
            terminal.Usage = TerminalUsage.Required;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L1", new SMPoint(0F, 15F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0F, 25F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L3", new SMPoint(0F, 35F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.OutputRepresentation, "T1", new SMPoint(25F, 0F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            // The outputs are array types, even where the matching input is a scalar. `R1` is an
            // `Int32` array while `L1` is a single `Int32`. `R2` and `R3` are double arrays while
            // `L2` and `L3` are single doubles.
            terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfHistogram, "R0", new SMPoint(50F, 5F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Output, PFTypes.Int32Array1D, "R1", new SMPoint(50F, 15F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R2", new SMPoint(50F, 25F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R3", new SMPoint(50F, 35F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.Inclusion, "B0", new SMPoint(15F, 50F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            // Error in and error out share y 45 on opposite edges, below the four data rows.
            terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0F, 45F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50F, 45F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.ArrayOfSamplesOutside, "B2", new SMPoint(35F, 50F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            // Layout runs only after all thirteen terminals exist, with `Initialization` as the
            // reason.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Adds the parsed component.
        /// </summary>
        /// <param name="component">A component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not terminals skip the lookup and go straight to the base
            // method.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // The match is by `TerminalIdentifier`, so a parsed terminal replaces the one
                // `Init` created with the same identifier instead of sitting beside it.
                // `FirstOrDefault` removes at most one existing terminal per parsed terminal. A
                // parsed terminal whose identifier matches none is simply added.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            
            base.AddParsedComponent(component);
        }
        
        #region IDfirBuilderNodeProvider Members
    
        /// <summary>
        /// Builds a DFIR node from this source model node.
        /// </summary>
        /// <param name="terminalInfo">A temporary DFIR node corresponding to this source model.</param>
        /// <param name="helper">A helper object for adding operations and sources to the DFIR.</param>
        /// <returns>A DFIR node that represents this instance.</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compilation class of the same name receives this source node, a null second
            // argument and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.HistogramSingleShotDBLArrayMultipleChannelNode(this, null, terminalInfo);
        }
        #endregion
    }
}
