/*
 * Defines the source-model node for the double-precision linear scale function. It names the
 * target .gvi, registers the XML element and parser factory, and lays out six terminals: three
 * double inputs and one double output, plus error in and error out. Create calls the constructor,
 * which sets Target, and then Init, which adds the default terminals. AddParsedComponent lets
 * parsed terminals replace those defaults by identifier, BuildDfirNode hands the node to its
 * compilation-side counterpart, and GetTerminalAliases maps identifiers to display names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Double-Precision Floating-Point node implementation of the Linear Scale VI
    /// </summary>
    [NationalInstruments.SourceModel.ExportOverloadInformation("NI:Analysis:Signal Processing:Linear Scale"), PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class LinearScaleDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Must equal the local name in XmlElementName and in the XmlParserFactoryMethod attribute,
        /// so saving and parsing agree on the element.
        /// </summary>
        internal const string ElementName = "LinearScaleDBL";
        /// <summary>
        /// Colon-separated path of the function; the constructor's Target uses the same .gvi name
        /// with double-colon separators.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Linear Scale (DBL).gvi");
        
        /// <summary>
        /// All the connector pane aliases are listed by default.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        
        /// <summary>
        /// Default constructor. This is used by both programmatic and schematic paths.
        /// </summary>
        public LinearScaleDBLNode()
        {
            // Set in the constructor so Target exists before Init runs on the Create path, and
            // also on direct construction.
            this.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Linear Scale (DBL).gvi"));
        }
        
        /// <summary>
        /// XName of owned element object.
        /// </summary>
        /// <remarks>
        /// This is used to match elements during the XML parsing process.
        /// This is also used when saving the owned element XML.
        /// </remarks>
        public override XName XmlElementName
        {
            get
            {
                // Keep the namespace and local name in step with ElementName and the factory
                // attribute below.
                return XName.Get("LinearScaleDBL", "http://www.ni.com/LabVIEW.VI");
            }
        }
        
        #region ---------- Xml and Helper methods for Xml parsing ----------
        /// <summary>
        /// Parser factory for this element: it constructs the node and runs Init to add its default
        /// terminals.
        /// </summary>
        [XmlParserFactoryMethod("LinearScaleDBL", "http://www.ni.com/LabVIEW.VI")]
        public static LinearScaleDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            LinearScaleDBLNode newElement = new LinearScaleDBLNode();
             
            // Init runs after the constructor, so Target is already set when terminals are added.
            newElement.Init(elementCreateInfo);
            
            return newElement;
        }
        #endregion
        
        #region ---------- Graphical terminal creation and layout ----------
        /// <summary>
        /// Calls base.Init first, then adds the six terminals and lays them out last. Inputs use x
        /// = 0 at y = 5, 15 and 25, the output uses x = 50 at y = 5, and the error pair sits at y =
        /// 45. There are no bottom terminals.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            
            // The only Required terminal; the other five are Optional.
            NationalInstruments.SourceModel.NodeTerminal signalLeftTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.Double, "L0", new NationalInstruments.Core.SMPoint(0, 5));
            signalLeftTerminal.Usage = TerminalUsage.Required;
            AddComponent(signalLeftTerminal);
            
            // Unlike the cycle nodes, this node uses L1 and has no L3, so the left column is
            // filled at y = 5, 15 and 25.
            NationalInstruments.SourceModel.NodeTerminal scaleLeftTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.Double, "L1", new NationalInstruments.Core.SMPoint(0, 15));
            scaleLeftTerminal.Usage = TerminalUsage.Optional;
            AddComponent(scaleLeftTerminal);
             
            NationalInstruments.SourceModel.NodeTerminal offsetLeftTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.Double, "L2", new NationalInstruments.Core.SMPoint(0, 25));
            offsetLeftTerminal.Usage = TerminalUsage.Optional;
            AddComponent(offsetLeftTerminal);
            
            // The single data output at the top of the right edge, typed double like every data
            // input.
            NationalInstruments.SourceModel.NodeTerminal scaledSignalRightTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, PFTypes.Double, "R0", new NationalInstruments.Core.SMPoint(50, 5));
            scaledSignalRightTerminal.Usage = TerminalUsage.Optional;
            AddComponent(scaledSignalRightTerminal);
            
            // The error pair uses L4 and R4 at y = 45, the same identifiers and positions as in
            // the cycle measurement nodes.
            NationalInstruments.SourceModel.NodeTerminal errorInLeftTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Input, PFTypes.Error, "L4", new NationalInstruments.Core.SMPoint(0, 45));
            errorInLeftTerminal.Usage = TerminalUsage.Optional;
            AddComponent(errorInLeftTerminal);
            
            NationalInstruments.SourceModel.NodeTerminal errorOutRightTerminal = new NationalInstruments.SourceModel.NodeTerminal(Direction.Output, PFTypes.Error, "R4", new NationalInstruments.Core.SMPoint(50, 45));
            errorOutRightTerminal.Usage = TerminalUsage.Optional;
            AddComponent(errorOutRightTerminal);
             
            // Runs once every terminal has been added, so the layout sees all six.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Called each time a component is parsed.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not NodeTerminal skip the duplicate check.
            var parsedTerminal = component as NationalInstruments.SourceModel.NodeTerminal;
            if (parsedTerminal != null)
            {
                // Matches on identifier only. For example, a parsed "L2" finds the default L2 from
                // Init, which is removed so that only the parsed terminal remains. At most one
                // existing match is removed.
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (!(existingTerminal is null))
                {
                    // a terminal with this identifier already exists before parsing our node, remove it.
                    RemoveComponent(existingTerminal);
                }
            }
            // Adds the parsed component in every case, after any duplicate has been removed.
            base.AddParsedComponent(component);
        }
        #endregion

        #region ---------- IDfirBuilderNodeProvider Members ----------
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compilation-side node of the same name from this node and terminalInfo,
            // passing null for the DFIR root.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.LinearScaleDBLNode(this, null /*dfirRoot*/, terminalInfo);
        }
        #endregion
        
        /// <summary>
        /// Filled on first read and then returned as the same instance. Its keys are exactly the
        /// six identifiers created in Init, so terminal changes need matching changes here.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if(_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // For example, GetTerminalAliases["L1"] yields "scale" and ["R0"] yields
                    // "scaled signal".
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "scale";
                    _terminalAliases["L2"] = "offset";
                    _terminalAliases["R0"] = "scaled signal";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }
    }
}
