/*
 * Defines the diagram node for the linear scale function on a two-dimensional complex-double
 * array. The layout is the same as the one-dimensional node, except that the signal and scaled
 * signal terminals use a rank-2 array type. Create runs the constructor, which sets Target, and
 * then Init, which adds six optional terminals and lays them out. AddParsedComponent lets a
 * terminal read from XML replace one with the same identifier. BuildDfirNode passes the node to
 * the compilation class of the same name, and GetTerminalAliases gives display names for the
 * terminal identifiers.
 */
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments;
using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Applies a linear scale and offset to the elements of a 2D CDB.  (2D CDB)
    /// </summary>
    /// <remarks>
    /// <para>Function Name: NI:Analysis:Conditioning:Linear Scale (2D CDB).gvi</para>
    /// </remarks>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Linear Scale")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class LinearScale2DCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The function path with single colons; Target in the constructor uses the same path with
        /// double colons.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Conditioning:Linear Scale (2D CDB).gvi".NotLocalized();
        /// <summary>
        /// Kept equal to the name in the XmlParserFactoryMethod attribute on Create, so that
        /// XmlElementName and the parser factory refer to the same element.
        /// </summary>
        internal const string ElementName = "LinearScale2DCDB";

        /// <summary>
        /// Constructs a new LinearScale2DCDBNode.
        /// </summary>
        public LinearScale2DCDBNode()
        {
            Target = QualifiedName.Parse("NI::Analysis::Conditioning::Linear Scale (2D CDB).gvi".NotLocalized());
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        #region XML Parsing and Initialization

        /// <summary>
        /// Create a new LinearScale2DCDBNode.
        /// </summary>
        /// <param name="elementCreateInfo">SourceModel parsing element creation info.</param>
        /// <returns>A new LinearScale2DCDBNode based on the parsed inputs.</returns>
        [XmlParserFactoryMethod("LinearScale2DCDB", "http://www.ni.com/LabVIEW.VI")]
        public static LinearScale2DCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor only sets Target, and the terminals come from Init. Both steps are
            // needed for a usable node.
            var newInstance = new LinearScale2DCDBNode();
            newInstance.Init(elementCreateInfo);
            return newInstance;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base initialization runs before any terminals are added.
            base.Init(elementCreateInfo);

            // MakeArray(2) turns the complex-double element type into a two-dimensional array
            // type, while scale and offset stay scalar complex values. Every terminal is Optional,
            // with inputs at x 0 and outputs at x 50.
            var L0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble.MakeArray(2), "L0", new SMPoint(0, 5)); // 0x00000004
            L0.Usage = TerminalUsage.Optional;
            AddComponent(L0);
            var L1 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "L1", new SMPoint(0, 15)); // 0x00000005
            L1.Usage = TerminalUsage.Optional;
            AddComponent(L1);
            var L2 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "L2", new SMPoint(0, 25)); // 0x00000005
            L2.Usage = TerminalUsage.Optional;
            AddComponent(L2);
            // Uses the same rank-2 type as L0 and shares its row 5, so the output has the shape of
            // the input.
            var R0 = new NodeTerminal(Direction.Output, PFTypes.ComplexDouble.MakeArray(2), "R0", new SMPoint(50, 5)); // 0x00000005
            R0.Usage = TerminalUsage.Optional;
            AddComponent(R0);

            // The error pair sits at row 45 on both sides.
            var L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)); // 0x00000005
            L4.Usage = TerminalUsage.Optional;
            AddComponent(L4);
            var R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)); // 0x00000005
            R4.Usage = TerminalUsage.Optional;
            AddComponent(R4);
            // Runs after the last terminal is added so the layout covers all six.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            if (component is NodeTerminal parsedTerminal)
            {
                // Looks for a terminal already on the node with the parsed terminal's identifier;
                // only the first match is taken.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // Dropping the existing terminal first means the parsed one replaces it, and
                    // no identifier ends up held by two terminals.
                    RemoveComponent(existingTerminal);
                }
            }
            // Every component, whether a terminal or not, is finally added by the base.
            base.AddParsedComponent(component);
        }

        #endregion
        
        #region Deployment

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compilation node receives this node, null as its second argument, and the
            // terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.LinearScale2DCDBNode(this, null, terminalInfo);
        }

        #endregion
        
        #region String Cleanup Data

        /// <summary>
        /// A single static map for all instances, filled on the first read of GetTerminalAliases.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <inheritdoc />
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    // Each key is a terminal identifier from Init, and each value is its display
                    // name. A terminal added or renamed in Init needs a matching entry here.
                    _terminalAliases = new Dictionary<string, string>();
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
        
        #endregion
    }
}
