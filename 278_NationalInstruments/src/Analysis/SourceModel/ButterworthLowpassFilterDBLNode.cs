namespace NationalInstruments.Analysis.SourceModel
{
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Plugin;
    using NationalInstruments.Restricted.Analysis;
    using NationalInstruments.Restricted.Analysis.SourceModel;
    using NationalInstruments.Restricted.Compiler;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition;
    using System.Linq;
    using System.Xml.Linq;
    using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
    using Node = NationalInstruments.Dfir.Node;
    using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

    /// <summary>
    /// Butterworth Lowpass Filter (Scalar DBL).gvi
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Butterworth Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ButterworthLowpassFilterDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The element name, together with the namespace in the factory attribute and in
        /// XmlElementName, must match what saved documents contain. Renaming it stops existing
        /// documents from loading into this node.
        /// </summary>
        internal const string ElementName = "ButterworthLowpassFilterDBL";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Butterworth Lowpass Filter (Scalar DBL).gvi");
        private static IDictionary<string, string> _terminalAliases = null;

        /// <summary>
        /// Allocates and initializes a new instance of the ButterworthLowpassFilterDBLNode class using default values.
        /// </summary>
        public ButterworthLowpassFilterDBLNode()
        {
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Butterworth Lowpass Filter (Scalar DBL).gvi"));
        }

        /// <summary>
        /// Returns the XNamespace qualified element name for this object.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Parsing factory method
        /// </summary>
        /// <param name="elementCreateInfo">Unique parsing parameters for the current element</param>
        /// <returns>A new instance of ButterworthLowpassFilterDBLNode</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ButterworthLowpassFilterDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            var newObject = new ButterworthLowpassFilterDBLNode();
            // The constructor only sets Target. Terminals exist only after Init, so a node used
            // without this call has no inputs or outputs.
            newObject.Init(elementCreateInfo);
            return newObject;
        }

        /// <summary>
        /// Initializes the artifacts for the Init constructor
        /// </summary>
        /// <returns>Void</returns>
        /// <remarks>
        /// Call the Element's Init support method(s) with the IElementCreateInfo object
        /// Call any methods that add artifacts to the Element, such as AddComponent
        /// </remarks>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs first; the default terminals are then added on top of it,
            // so each node starts with a complete terminal set even when it is not loaded from a
            // saved document.
            base.Init(elementCreateInfo);
            // Identifiers must match the alias keys and saved documents. There is no L2 here,
            // which leaves y 25 empty, while L3 and L4 stay at y 35 and y 45, the same rows as on
            // the bandstop node.
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5)) { Usage = TerminalUsage.Required });
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Int32, "L3", new SMPoint(0, 35)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50)) { Usage = TerminalUsage.Optional });
            // Layout runs once, after every terminal has been added, so it sees the full
            // signature.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }


        /// <summary>
        /// Custom behavior for adding components during the parsing process (default behavior provided if not overridden).
        /// </summary>
        /// <param name="component">The parsed item (Element) to be added to this parent (Element)</param>
        /// <remarks>Developer defined NodeTerminal types may need custom parse logic, which may include adding the
        /// element to a custom collection or some other parse support specific to that Element.</remarks>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Init has already added a default terminal for every identifier. Without this
                // removal, a terminal read from a saved document would sit beside its default and
                // the identifier would appear twice.
                var mockTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (mockTerminal != null)
                {
                    RemoveComponent(mockTerminal);
                }
            }
            // Components that are not terminals, and terminals with no default counterpart, are
            // added without removing anything.
            base.AddParsedComponent(component);
        }


        /// <summary>
        /// Creates a new DataFlow Intermediate Representation (DFIR) node specific to the Butterworth Lowpass Filter (Scalar DBL).gvi, configured with the specified terminal information.
        /// </summary>
        /// <param name="terminalInfo">The terminal information for the node.</param>
        /// <param name="helper">The IPluginNodeDfirBuilderHelper</param>
        /// <returns>A new instance of ButterworthLowpassFilterDBLNode Dfir Node.</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthLowpassFilterDBLNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets a dictionary mapping unqualified terminal names (e.g., "L0", "R4") to more intuitive terminal names 
        /// (e.g., "signal", "error out") as defined in the LabVIEW Butterworth Lowpass Filter (Scalar DBL).gvi 
        ///</summary>
        public static IDictionary<string, string> GetTerminalAliases 
        {
            get 
            {
                // The map is built on the first read and then shared by every caller. Callers all
                // receive the same mutable dictionary, and it has no L2 key.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "sampling frequency";
                }
                return _terminalAliases;
            }
        }
    }
}
