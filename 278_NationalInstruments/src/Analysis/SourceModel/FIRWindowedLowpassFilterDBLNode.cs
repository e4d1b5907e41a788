using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents a sub vi with methods connectable to other elements
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:FIR Windowed Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")] //$NON-NLS-1$
    public sealed class FIRWindowedLowpassFilterDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Xml element name and create methods

        /// <summary>
        /// Local xml element name
        /// </summary>
        internal const string ElementName = "FIRWindowedLowpassFilterDBL";

        /// <summary>
        /// Creates a new Node
        /// </summary>
        public FIRWindowedLowpassFilterDBLNode()
        {
            // The target uses "::" separators while FunctionIdentifier below uses ":"; both name
            // the same filter variant, so change them together.
            Target = QualifiedName.Parse(NationalInstruments.Core.LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::FIR Windowed Lowpass Filter (Scalar DBL).gvi"));
        }

        /// <inheritdoc/>
        /// <summary>
        /// XML element name
        /// </summary>
        public override XName XmlElementName
        { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Factory method used by the XML parser to create instance of this type
        /// </summary>
        /// <param name="elementCreateInfo">The args which define this instance</param>
        /// <returns>The new instance</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FIRWindowedLowpassFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            FIRWindowedLowpassFilterDBLNode instance = new FIRWindowedLowpassFilterDBLNode();
            instance.Init(elementCreateInfo);
            return instance;
        }

        #endregion

        /// <summary>
        /// Terminals are created here with default identifiers and positions; saved terminals
        /// parsed afterwards replace them through AddParsedComponent.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Only the signal terminal has Parameter usage, so it is the one whose type
            // distinguishes this real scalar overload from the complex and multichannel ones.
            NodeTerminal p0 = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5));
            p0.Usage = TerminalUsage.Optional;
            AddComponent(p0);

            NodeTerminal p1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15));
            p1.Usage = TerminalUsage.Control;
            AddComponent(p1);

            // Identifiers skip L2, so "number of taps" is L3; the alias table and any saved files
            // must keep the same identifiers.
            NodeTerminal p2 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35));
            p2.Usage = TerminalUsage.Control;
            AddComponent(p2);

            NodeTerminal p3 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            p3.Usage = TerminalUsage.Control;
            AddComponent(p3);

            NodeTerminal p4 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0));
            p4.Usage = TerminalUsage.Control;
            AddComponent(p4);

            NodeTerminal p5 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.WindowType, "T1", new SMPoint(25, 0));
            p5.Usage = TerminalUsage.Control;
            AddComponent(p5);

            NodeTerminal p6 = new NodeTerminal(Direction.Input, PFTypes.Double, "T2", new SMPoint(35, 0));
            p6.Usage = TerminalUsage.Control;
            AddComponent(p6);

            // Output R0 has the same type as input L0.
            NodeTerminal p7 = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5));
            p7.Usage = TerminalUsage.Control;
            AddComponent(p7);

            NodeTerminal p8 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            p8.Usage = TerminalUsage.Control;
            AddComponent(p8);

            NodeTerminal p9 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50));
            p9.Usage = TerminalUsage.Control;
            AddComponent(p9);

            // Lay out the signature only after all ten terminals exist, so positions are computed
            // against the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }


        /// <summary>
        /// A terminal read from a file replaces the default with the same TerminalIdentifier, so
        /// each identifier appears at most once. Non-terminal components pass straight to the base
        /// class.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if(parsedTerminal != null)
            {
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if(existingTerminal != null)
                {
                    // Remove before adding; otherwise the node would hold two terminals with one
                    // identifier.
                    RemoveComponent(existingTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// This method produces DFIR node with DFIR details for the node. It is invoked by
        /// the dfir generation pipeline for every Source Model node. For nodes who are
        /// considered primitive in the G language, users can override this method to produce
        /// platform specific code or Dfir that can call existing platform specific code.
        /// This is achieved by exporting this node with the PlatformIdentifier metadata.
        /// If the platform is unknown, user can handle the situation. Dfir builders for other
        /// nodes need not be ported to platforms for which this method is overriden.
        /// </summary>
        /// <param name="terminalInfo">the Terminal information related to this node that is channeled from the plugin xml i.e. dfir shim for G primitive without definition</param>
        /// <param name="helper">The helper object</param>
        /// <returns>Dfir node describing the details about the node at DFIR stage of pipeline</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Hands the compiler a node of the same name in the compilation namespace, fully
            // qualified because both namespaces are imported. The helper argument is not used.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.FIRWindowedLowpassFilterDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Filled lazily on first read and shared by every instance; the check-then-create is not
        /// locked, so two first readers may each build a table.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases = null;

        /// <summary>
        /// Maps each terminal identifier from Init to its display name; keys must match those
        /// identifiers exactly.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            { 
                if (_terminalAliases == null)
                {
                    var aliases = new Dictionary<string, string>();

                    aliases["L0"] = "signal";
                    aliases["L1"] = "cutoff frequency";
                    aliases["L3"] = "number of taps";
                    aliases["L4"] = "error in";
                    aliases["T0"] = "reset";
                    aliases["T1"] = "window type";
                    aliases["T2"] = "window parameter";
                    aliases["R0"] = "filtered signal";
                    aliases["R4"] = "error out";
                    aliases["B0"] = "sampling frequency";
                    System.Threading.Volatile.Write(ref _terminalAliases, aliases);
                }
                return _terminalAliases;
            }
        }
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:FIR Windowed Lowpass Filter (Scalar DBL).gvi");
    }
}
