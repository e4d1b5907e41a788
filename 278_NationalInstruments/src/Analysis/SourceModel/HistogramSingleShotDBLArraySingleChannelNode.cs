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
    /// Represents an element in the diagram for the function Histogram &amp; Graph (DBL Array) (Single-Shot).
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Math:Statistics:HistogramSingleShot")]
    public sealed class HistogramSingleShotDBLArraySingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    { 
    #region Public Constants
        /// <summary>
        /// Name for the input terminal signal.
        /// </summary>
        public const string SignalTerminalName = "signal";
        
        /// <summary>
        /// Name for the input terminal number of bins.
        /// </summary>
        public const string NumberOfBinsTerminalName = "number of bins";
        
        /// <summary>
        /// Name for the input terminal maximum.
        /// </summary>
        public const string MaximumTerminalName = "maximum";
        
        /// <summary>
        /// Name for the input terminal minimum.
        /// </summary>
        public const string MinimumTerminalName = "minimum";
        
        /// <summary>
        /// Name for the input terminal output representation.
        /// </summary>
        public const string OutputRepresentationTerminalName = "output representation";
        
        /// <summary>
        /// Name for the output terminal histogram.
        /// </summary>
        public const string HistogramTerminalName = "histogram";
        
        /// <summary>
        /// Name for the output terminal actual number of bins.
        /// </summary>
        public const string ActualNumberOfBinsTerminalName = "actual number of bins";
        
        /// <summary>
        /// Name for the output terminal actual maximum.
        /// </summary>
        public const string ActualMaximumTerminalName = "actual maximum";
        
        /// <summary>
        /// Name for the output terminal actual minimum.
        /// </summary>
        public const string ActualMinimumTerminalName = "actual minimum";
        
        /// <summary>
        /// Name for the output terminal inclusion.
        /// </summary>
        public const string InclusionTerminalName = "inclusion";
        
        /// <summary>
        /// Name for the input terminal error in.
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        
        /// <summary>
        /// Name for the output terminal error out.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        
        /// <summary>
        /// Name for the output terminal samples outside.
        /// </summary>
        public const string SamplesOutsideTerminalName = "samples outside";
        #endregion
        
        /// <summary>
        /// Name of element.
        /// </summary>
        internal const string ElementName = "HistogramSingleShotDBLArraySingleChannel";
        
        /// <summary>
        /// Uses single colons, unlike the double-colon form parsed into Target in the constructor,
        /// so the two strings are kept in step by hand; changing the file name in one and not the
        /// other makes the node and its target function disagree.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Statistics:Histogram (single-shot)(DBL Array).gvi");
        
        /// <summary>
        /// Initializes a new instance and sets its target function.
        /// </summary>
        public HistogramSingleShotDBLArraySingleChannelNode()
        {
            // The target is the function the compiler calls; it must name the same file as
            // FunctionIdentifier, with "::" separators as QualifiedName.Parse expects.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Statistics::Histogram (single-shot)(DBL Array).gvi"));
        }
        
        /// <summary>
        /// XName of the element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // This name and namespace must match the XmlParserFactoryMethod attribute on
                // Create, or saved diagrams written with this element would not find their way
                // back to this class.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        /// <summary>
        /// Create a new node.
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static HistogramSingleShotDBLArraySingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init is called here rather than from the constructor, so a node made with the bare
            // constructor has no terminals until Init runs.
            var node = new HistogramSingleShotDBLArraySingleChannelNode();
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
                // Built lazily on first read and then shared by every instance; the check and
                // assignment are not locked, so two first reads at once may each build a
                // dictionary, both holding the same entries.
                if (_terminalAliases is null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the short identifiers given to the terminals in Init, and values
                    // are the public terminal-name constants, so renaming a constant changes how
                    // saved diagrams map their terminals.
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = NumberOfBinsTerminalName;
                    _terminalAliases["L2"] = MaximumTerminalName;
                    _terminalAliases["L3"] = MinimumTerminalName;
                    // "T" marks the top edge, matching the terminal placed at x 25 on y 0 in Init.
                    _terminalAliases["T1"] = OutputRepresentationTerminalName;
                    _terminalAliases["R0"] = HistogramTerminalName;
                    _terminalAliases["R1"] = ActualNumberOfBinsTerminalName;
                    _terminalAliases["R2"] = ActualMaximumTerminalName;
                    _terminalAliases["R3"] = ActualMinimumTerminalName;
                    // "B" keys sit on the bottom edge; there is no "B1", matching Init, which adds
                    // only B0 and B2.
                    _terminalAliases["B0"] = InclusionTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B2"] = SamplesOutsideTerminalName;
                }
                
                return _terminalAliases;
            }
        }
        
        static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// Inits the specified element from create info.
        /// </summary>
        /// <param name="elementCreateInfo">create info.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            
            // Only the signal input is Requested; every other terminal is Optional, so a diagram
            // can leave all but the signal unwired.
            NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0F, 5F));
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
            
            // The output-representation choice enters from the top edge, apart from the numbered
            // left-hand inputs.
            terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.OutputRepresentation, "T1", new SMPoint(25F, 0F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.Histogram, "R0", new SMPoint(50F, 5F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Output, PFTypes.Int32, "R1", new SMPoint(50F, 15F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50F, 25F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Output, PFTypes.Double, "R3", new SMPoint(50F, 35F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            // Inclusion is an input even though it sits on the bottom edge beside the
            // samples-outside output.
            terminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.Inclusion, "B0", new SMPoint(15F, 50F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0F, 45F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50F, 45F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            terminal = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.SamplesOutside, "B2", new SMPoint(35F, 50F));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            
            // Terminals must all be added before layout runs, since layout arranges the call
            // around whatever terminals the node holds at that moment.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Adds the parsed component.
        /// </summary>
        /// <param name="component">A component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // A terminal read from a saved diagram replaces the default one with the same
            // identifier made in Init, so the node never holds two terminals under one identifier;
            // the saved copy wins.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // A parsed terminal with no matching default is added as it is, with nothing
                // removed.
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            
            // Non-terminal components go straight to the base class unchanged.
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
            // Passes null for the second argument and does not use helper; the compilation node
            // takes its terminals from terminalInfo.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.HistogramSingleShotDBLArraySingleChannelNode(this, null, terminalInfo);
        }
        #endregion
    }
}
