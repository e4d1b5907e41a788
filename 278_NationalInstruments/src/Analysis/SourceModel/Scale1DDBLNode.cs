using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.Collections.Generic;
using System.Xml.Linq;
using System.ComponentModel.Composition;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Source model implementation of the Scale 1D function.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Scale")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class Scale1DDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Name of the XML element this node is saved under; it must match the factory attribute on
        /// Create, or saved files will not load back into this class.
        /// </summary>
        internal const string ElementName = "Scale1DDBL";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Conditioning:Scale 1D.gvi");

        /// <summary>
        /// Built lazily on first read of GetTerminalAliases and shared by every instance; nothing
        /// here locks the first build.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Constructs a new node.
        /// </summary>
        public Scale1DDBLNode()
        {
            // The target uses "::" separators, while FunctionIdentifier uses ":" for the same
            // function.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Conditioning::Scale 1D.gvi"));
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Factory method to create an instance of this node from XML.
        /// </summary>
        /// <remarks>
        /// This factory can create an instance of <see cref="Scale1DDBLNode"/> from XML.
        /// New instances of this node should ALWAYS be created with the default constructor.
        /// </remarks>
        /// <param name="elementCreateInfo">Provides information about the XML element.</param>
        /// <returns>Instance of <see cref="Scale1DDBLNode"/>.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static Scale1DDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Create runs the default constructor before Init, so Target is set before base.Init
            // sees the XML element.
            var node = new Scale1DDBLNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            //  Add Terminals
            var termInput_signal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5));
            // The 1D array input is OptionalCompileTime, while every other terminal on this node
            // is RequiredRunTime.
            termInput_signal.Usage = TerminalUsage.Optional;
            AddComponent(termInput_signal);
            var termOutput_signalscaled = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5));
            termOutput_signalscaled.Usage = TerminalUsage.Required;
            AddComponent(termOutput_signalscaled);
            var termOutput_scale = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15));
            termOutput_scale.Usage = TerminalUsage.Required;
            AddComponent(termOutput_scale);
            var termOutput_offset = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25));
            termOutput_offset.Usage = TerminalUsage.Required;
            AddComponent(termOutput_offset);
            // Error terminals sit at y = 45 under identifiers "L4" and "R4", skipping the slot at
            // y = 35.
            var termInput_errorin = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45));
            termInput_errorin.Usage = TerminalUsage.Required;
            AddComponent(termInput_errorin);
            var termOutput_errorout = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45));
            termOutput_errorout.Usage = TerminalUsage.Required;
            AddComponent(termOutput_errorout);

            // Lay out terminals
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Special override to handle terminals not included in the function's current
        /// terminal specification.  These terminals are preemptively
        /// added when first constructed in this class and are not removed after the
        /// node is built.  When this function is resolved these uncompiled
        /// method call terminals will clash with the resolved function.
        /// <para/>
        /// This override will remove a terminal if one is already present
        /// of the same terminal identifier simulating the terminal being replaced.
        /// </summary>
        /// <param name="component">The component will be added to this element.</param>
        protected override void AddParsedComponent(Element component)
        {
            // terminals loaded from xml may have different directions
            // than the existing terminals added by this source model
            // element
            var newTerminal = component as NodeTerminal;
            if (newTerminal != null)
            {
                // Matching is by identifier only, so a parsed terminal replaces the default one
                // with the same id whatever its direction.
                var originalTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier
                    == newTerminal.TerminalIdentifier);

                if (originalTerminal != null)
                {
                    // Without this removal, a loaded node would hold two terminals with the same
                    // identifier: the one Init added and the one from XML.
                    RemoveComponent(originalTerminal);
                }
            }

            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the DFIR node for this function.
        /// </summary>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiled node is passed this source node and the terminal info; the second
            // argument is always null here.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.Scale1DDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Maps terminal identifiers to connector names; the keys must stay in step with the
        /// identifiers created in Init.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["R0"] = "(signal - offset) / scale";
                    _terminalAliases["R1"] = "scale";
                    _terminalAliases["R2"] = "offset";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }
    }
}
