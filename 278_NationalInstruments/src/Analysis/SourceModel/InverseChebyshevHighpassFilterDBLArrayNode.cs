/*
 * Represents a diagram node for the real-valued array form of the inverse Chebyshev highpass
 * filter. Its export overload name is the same as the complex-array class's. The two classes
 * differ only in the DoubleArray1D type on L0 and R0, the element name, the target gvi, the
 * function identifier and the compilation class that BuildDfirNode creates. Create constructs the
 * node and runs Init, which adds nine terminals and lays them out. While parsing,
 * AddParsedComponent swaps each default terminal for the saved one with the same identifier. The
 * alias dictionary is built on first use and shared across instances.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Analysis;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Represents the Inverse Chebyshev Highpass Filter (DBL).gvi VI.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Inverse Chebyshev Highpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class InverseChebyshevHighpassFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Initializes a new instance of the InverseChebyshevHighpassFilterDBLArrayNode element.
        /// </summary>
        public InverseChebyshevHighpassFilterDBLArrayNode()
        {
            // Target is parsed from the double-colon path of the DBL gvi, and the text is marked
            // not localized.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized(@"NI::Analysis::Filtering::Inverse Chebyshev Highpass Filter (DBL).gvi"));
        }

        /// <summary>
        /// Gets the XML element name of the VINode class.
        /// </summary>
        public override XName XmlElementName
        {
            // Must stay in step with the factory attribute on Create, which uses the same
            // ElementName and namespace, so saved nodes of this name come back as this class.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Factory method for creating an instance of the InverseChebyshevHighpassFilterDBLArrayNode.
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo.</param>
        /// <returns>InverseChebyshevHighpassFilterDBLArrayNode.</returns>
        [XmlParserFactoryMethod(InverseChebyshevHighpassFilterDBLArrayNode.ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static InverseChebyshevHighpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            InverseChebyshevHighpassFilterDBLArrayNode createdItem = new InverseChebyshevHighpassFilterDBLArrayNode();
            // The parser reaches the node only through this factory, so running Init here gives
            // every parsed node its default terminals before saved terminals replace them.
            createdItem.Init(elementCreateInfo);
            return createdItem;
        }

        /// <summary>
        /// Called to initialize a node when it is added to the diagram.
        /// </summary>
        /// <param name="elementCreateInfo">Initialization context information.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base class is initialized before the terminals are added.
            base.Init(elementCreateInfo);
            
            // Positions encode the side and slot: L terminals are at x 0, R at x 50, T at y 0 and
            // B at y 50, and each digit moves 10 units. For example, L4 is at y 5 + 4 × 10 = 45.
            // Only L0 is Required; the rest are Recommended.
            NodeTerminal nodeTerminal0 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "L0", new SMPoint(0.0f, 5.0f));
            nodeTerminal0.Usage = TerminalUsage.Required;
            AddComponent(nodeTerminal0);
            
            NodeTerminal nodeTerminal1 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f));
            nodeTerminal1.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal1);
            
            NodeTerminal nodeTerminal2 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f));
            nodeTerminal2.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal2);
            
            NodeTerminal nodeTerminal3 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f));
            nodeTerminal3.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal3);
            
            // The output array has the same DoubleArray1D type as L0 and sits level with it at y
            // 5.
            NodeTerminal nodeTerminal4 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.DoubleArray1D, "R0", new SMPoint(50.0f, 5.0f));
            nodeTerminal4.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal4);
            
            // Along the bottom edge, x = 15 + 10 × digit, which puts B0 at 15 and B2 at 35.
            NodeTerminal nodeTerminal5 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B0", new SMPoint(15.0f, 50.0f));
            nodeTerminal5.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal5);
            
            // The error input and the error output face each other at y 45, on the left and right
            // edges.
            NodeTerminal nodeTerminal6 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f));
            nodeTerminal6.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal6);
            
            NodeTerminal nodeTerminal7 = new NodeTerminal(Direction.Output, NationalInstruments.DataTypes.PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f));
            nodeTerminal7.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal7);
            
            NodeTerminal nodeTerminal8 = new NodeTerminal(Direction.Input, NationalInstruments.DataTypes.PFTypes.Double, "B2", new SMPoint(35.0f, 50.0f));
            nodeTerminal8.Usage = TerminalUsage.Recommended;
            AddComponent(nodeTerminal8);

            // Layout runs after the last terminal is added, so it covers all nine terminals.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Adds a component to the node. Should be called only from the Parser.
        /// </summary>
        /// <param name="component">Component to add.</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            // Anything other than a NodeTerminal passes through to the base method unchanged.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Lookup is by TerminalIdentifier only. A saved R0, for example, finds the R0
                // created by Init, and that default is removed first so the node ends with a
                // single R0.
                Terminal overlappingTerminal = Terminals.FirstOrDefault((t) => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (overlappingTerminal != null)
                {
                    RemoveComponent(overlappingTerminal);
                }
            }
            // The saved component is always added, whether or not a default was removed.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the DFIR node for the current node instance.
        /// </summary>
        /// <param name="terminalInfo">Information about the terminals for this node.</param>
        /// <param name="helper">The node builder helper.</param>
        /// <returns>The DFIR node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the compilation-side DBL class from this node and the given terminalInfo.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.InverseChebyshevHighpassFilterDBLArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets a dictionary containing LabVIEW's names for the node's terminals.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The dictionary is created once on first access; later calls on any instance
                // return the same object.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Each key is a terminal identifier from Init, and the nine entries cover
                    // every terminal.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["B0"] = "sampling frequency";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "stopband attenuation";
                }
                return _terminalAliases;
            }
        }
        
        /// <summary>
        /// Written by XmlElementName and matched by the factory attribute, so renaming it changes
        /// which saved elements map to this class.
        /// </summary>
        internal const string ElementName = "InverseChebyshevHighpassFilterDBLArray";
        /// <summary>
        /// A single-colon identifier for the DBL filter function, kept apart from the double-colon
        /// Target path.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Inverse Chebyshev Highpass Filter (DBL).gvi");
        /// <summary>
        /// Null until the first read of GetTerminalAliases fills it.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
    }
}
