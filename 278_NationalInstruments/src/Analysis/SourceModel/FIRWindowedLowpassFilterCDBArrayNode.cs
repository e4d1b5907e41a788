/*
 * Defines a sealed graph node whose target and terminal aliases describe a windowed lowpass FIR
 * filter on a one-dimensional array of complex doubles. Create is the registered XML parser
 * factory. It runs the constructor to set Target, then Init to add ten default terminals and lay
 * them out. AddParsedComponent lets terminals read from a file replace the default ones that share
 * an identifier. BuildDfirNode hands the node to its compile-time counterpart, and the lazily
 * built static GetTerminalAliases maps identifiers to readable names.
 */
#pragma warning disable 1591
#pragma warning disable 0108

using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI;
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents the FIRWindowedLowpassFilterCDBArray node.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter")]
    [System.ComponentModel.Composition.PartMetadataAttribute("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class FIRWindowedLowpassFilterCDBArrayNode : NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode, NationalInstruments.Compiler.IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must match the element name given in the XmlParserFactoryMethod attribute on Create, or
        /// saved elements of this name would not be routed to this class.
        /// </summary>
        internal const string ElementName = "FIRWindowedLowpassFilterCDBArray";
        /// <summary>
        /// Initializes a new instance of the FIRWindowedLowpassFilterCDBArrayNode class.
        /// </summary>
        public FIRWindowedLowpassFilterCDBArrayNode()
        {
            // Set in the constructor from a fixed, not localized qualified name with '::'
            // separators, so Init already sees it.
            this.Target = QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::FIR Windowed Lowpass Filter (CDB).gvi"));
        }
        /// <summary>
        /// Identifies the function for this class.
        /// </summary>
        internal static readonly string FunctionIdentifier = NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:FIR Windowed Lowpass Filter (CDB).gvi");
        /// <summary>
        /// Override for defining the XML element name. This is used for parsing and serialization.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // The written element name is ElementName in the fixed namespace. Renaming either
                // part stops older files from matching.
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }
        /// <summary>
        /// Creates a new instance of the element.
        /// </summary>
        /// <param name="elementCreateInfo">The creation info for the new instance.</param>
        /// <returns>The new instance.</returns>
        [XmlParserFactoryMethod("FIRWindowedLowpassFilterCDBArray", "http://www.ni.com/LabVIEW.VI")]
        public static FIRWindowedLowpassFilterCDBArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction and initialization are separate steps, and Init always runs second,
            // after Target is set.
            FIRWindowedLowpassFilterCDBArrayNode element = new FIRWindowedLowpassFilterCDBArrayNode();
            element.Init(elementCreateInfo);
            return element;
        }
        /// <summary>
        /// Initializes the Element.
        /// </summary>
        /// <param name="elementCreateInfo">The creation info for the new instance.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base setup comes before any terminal is attached.
            base.Init(elementCreateInfo);
            // The complex array signal input is the node's only Optional terminal. Every terminal
            // after it is Normal.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal24 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.ComplexDoubleArray1D, "L0", new NationalInstruments.Core.SMPoint(0f, 5f));
            nodeTerminal24.Usage = NationalInstruments.CommonModel.TerminalUsage.Optional;
            AddComponent(nodeTerminal24);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal25 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new NationalInstruments.Core.SMPoint(0f, 15f));
            nodeTerminal25.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal25);
            // There is no "L2" terminal in this node. "L3" still sits at y 35, which leaves the
            // left edge empty at y 25.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal26 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new NationalInstruments.Core.SMPoint(0f, 35f));
            nodeTerminal26.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal26);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal27 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0f, 45f));
            nodeTerminal27.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal27);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal28 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new NationalInstruments.Core.SMPoint(15f, 0f));
            nodeTerminal28.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal28);
            // Window type uses the analysis typedef instead of a built-in PFTypes type. The three
            // top-edge inputs sit at x 15, 25 and 35.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal29 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new NationalInstruments.Core.SMPoint(25f, 0f));
            nodeTerminal29.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal29);
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal30 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "T2", new NationalInstruments.Core.SMPoint(35f, 0f));
            nodeTerminal30.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal30);
            // The filtered output has the same complex array type as the input at y 5 and sits
            // level with it on the right edge.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal31 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.ComplexDoubleArray1D, "R0", new NationalInstruments.Core.SMPoint(50f, 5f));
            nodeTerminal31.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal31);
            // The error output shares y 45 with the error input on the left edge.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal32 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50f, 45f));
            nodeTerminal32.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal32);
            // Single bottom-edge input at x 15, y 50. The alias table names it the sampling
            // frequency.
            NationalInstruments.SourceModel.NodeTerminal nodeTerminal33 = new NationalInstruments.SourceModel.NodeTerminal(NationalInstruments.SourceModel.Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new NationalInstruments.Core.SMPoint(15f, 50f));
            nodeTerminal33.Usage = NationalInstruments.CommonModel.TerminalUsage.Normal;
            AddComponent(nodeTerminal33);
            // Lays out the node once, after all ten terminals are in place, with Initialization as
            // the reason.
            this.LayoutMethodCall(NationalInstruments.SourceModel.MethodCallSignatureChangeReason.Initialization);
        }
        /// <summary>
        /// Adds the passed in component and merges terminals with the same identifier.
        /// </summary>
        /// <param name="component">The node component whose terminal will be added.</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            // A cast failure or null leaves parsedTerminal null, so non-terminal components go
            // straight to the base call.
            NationalInstruments.SourceModel.NodeTerminal parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matching is by identifier string only, and just the first match is removed.
                // Example: a saved "T1" replaces the "T1" created in Init rather than sitting
                // beside it.
                NationalInstruments.SourceModel.Terminal terminalElement = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminalElement != null)
                {
                    this.RemoveComponent(terminalElement);
                }
            }
            // Reached for every component, so the parsed element is always passed to the base
            // class after any removal.
            base.AddParsedComponent(component);
        }
        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Wraps this node and the terminal info in the compilation-side node with the same
            // class name, passing null as the second argument.
            return new Restricted.LabVIEW.Analysis.Compilation.FIRWindowedLowpassFilterCDBArrayNode(this, null, terminalInfo);
        }
        private static System.Collections.Generic.IDictionary<string, string> _terminalAliases;
        ///<summary>
        ///Contains the terminal aliases for each corresponding node.
        ///</summary>
        public static System.Collections.Generic.IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is created on first access only, and every later access returns
                // the same instance.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<string, string>();
                    
                    // Ten entries, one per identifier added in Init, including the typedef
                    // window-type input.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "number of taps";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["T1"] = "window type";
                    _terminalAliases["T2"] = "window parameter";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "sampling frequency";
                }
                return _terminalAliases;
            }
        }
    }
}
