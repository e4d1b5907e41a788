/*
 * Defines the diagram node for the normalize-range function on a scalar double signal. Its Init
 * adds ten optional terminals. The left inputs are the signal, an Int32 sample length and an error
 * in. The top input is a Boolean reset. The bottom inputs are the scaled low and high. The right
 * outputs are a 1D double array for the scaled signal, scalar scale and offset, and an error out.
 * Create runs the constructor and then Init, AddParsedComponent lets a parsed terminal replace one
 * with the same identifier, and BuildDfirNode and GetTerminalAliases work as on the other nodes.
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
    /// Applies a normalized scale and offset to all elements of a double array.  (Scalar DBL)
    /// </summary>
    /// <remarks>
    /// <para>Function Name: NI:Analysis:Conditioning:Normalize Range (Scalar DBL).gvi</para>
    /// </remarks>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Normalize Range")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class NormalizeRangeDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The function path with single colons; Target in the constructor uses the same path with
        /// double colons.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Conditioning:Normalize Range (Scalar DBL).gvi".NotLocalized();
        /// <summary>
        /// Kept equal to the name in the XmlParserFactoryMethod attribute on Create, so that saving
        /// under XmlElementName and parsing through Create use the same element.
        /// </summary>
        internal const string ElementName = "NormalizeRangeDBL";

        /// <summary>
        /// Constructs a new NormalizeRangeDBLNode.
        /// </summary>
        public NormalizeRangeDBLNode()
        {
            Target = QualifiedName.Parse("NI::Analysis::Conditioning::Normalize Range (Scalar DBL).gvi".NotLocalized());
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        #region XML Parsing and Initialization

        /// <summary>
        /// Create a new NormalizeRangeDBLNode.
        /// </summary>
        /// <param name="elementCreateInfo">SourceModel parsing element creation info.</param>
        /// <returns>A new NormalizeRangeDBLNode based on the parsed inputs.</returns>
        [XmlParserFactoryMethod("NormalizeRangeDBL", "http://www.ni.com/LabVIEW.VI")]
        public static NormalizeRangeDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Create must run both steps, because the constructor sets only Target and Init
            // supplies the terminals.
            var newInstance = new NormalizeRangeDBLNode();
            newInstance.Init(elementCreateInfo);
            return newInstance;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);

            // Every terminal is Optional. The signal input is a scalar Double, but the scaled
            // signal output R0 is a 1D Double array.
            var L0 = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5)); // 0x00000004
            L0.Usage = TerminalUsage.Optional;
            AddComponent(L0);
            // The sample length input is an Int32, the only integer terminal on the node.
            var L1 = new NodeTerminal(Direction.Input, PFTypes.Int32, "L1", new SMPoint(0, 15)); // 0x00000005
            L1.Usage = TerminalUsage.Optional;
            AddComponent(L1);
            // The reset input sits on the top edge, at y 0 and x 15.
            var T0 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15, 0)); // 0x00000005
            T0.Usage = TerminalUsage.Optional;
            AddComponent(T0);
            // This output shares row 5 with the scalar signal input, but its type is a
            // one-dimensional array.
            var R0 = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5)); // 0x00000005
            R0.Usage = TerminalUsage.Optional;
            AddComponent(R0);
            var R1 = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15)); // 0x00000005
            R1.Usage = TerminalUsage.Optional;
            AddComponent(R1);
            var R2 = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25)); // 0x00000005
            R2.Usage = TerminalUsage.Optional;
            AddComponent(R2);
            // The scaled low and high inputs sit on the bottom edge at y 50, at x 15 and x 25.
            var B0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50)); // 0x00000005
            B0.Usage = TerminalUsage.Optional;
            AddComponent(B0);
            var B1 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50)); // 0x00000005
            B1.Usage = TerminalUsage.Optional;
            AddComponent(B1);

            // The error pair sits at row 45, below the three data rows.
            var L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)); // 0x00000005
            L4.Usage = TerminalUsage.Optional;
            AddComponent(L4);
            var R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)); // 0x00000005
            R4.Usage = TerminalUsage.Optional;
            AddComponent(R4);
            // Runs after all ten terminals have been added, so the layout sees the top, bottom and
            // error terminals too.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            if (component is NodeTerminal parsedTerminal)
            {
                // Matches by TerminalIdentifier only, taking the first terminal found.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // Removing the current holder of the identifier before the base adds the
                    // parsed terminal lets the parsed one replace it, so there are never two
                    // terminals with the same identifier.
                    RemoveComponent(existingTerminal);
                }
            }
            // All components reach the base here, whether or not they are terminals.
            base.AddParsedComponent(component);
        }

        #endregion
        
        #region Deployment

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compilation node of the same name is built from this node, null as its second
            // argument, and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NormalizeRangeDBLNode(this, null, terminalInfo);
        }

        #endregion
        
        #region String Cleanup Data

        /// <summary>
        /// A single static map for every instance, built on the first read of GetTerminalAliases
        /// and reused afterwards.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <inheritdoc />
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    // There are ten entries, one for each terminal identifier in Init. A terminal
                    // added or renamed there needs its key changed here to keep its display name.
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "sample length";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "scaled signal";
                    _terminalAliases["R1"] = "scale";
                    _terminalAliases["R2"] = "offset";
                    _terminalAliases["B0"] = "scaled low";
                    _terminalAliases["B1"] = "scaled high";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }
                return _terminalAliases;
            }
        }
        
        #endregion
    }
}
