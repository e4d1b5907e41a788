/*
 * Defines the diagram node for the range-mapping function on scalar doubles. Create runs the
 * constructor to set Target and then Init, which adds eight optional double terminals and lays
 * them out. The inputs are the signal and the pre-scaled low and high on the left, and the scaled
 * low and high on the bottom. The outputs are the scaled signal, scale and offset on the right.
 * This node declares no error terminals. AddParsedComponent lets a parsed terminal replace one
 * with the same identifier, BuildDfirNode builds the compilation node of the same name, and
 * GetTerminalAliases names each terminal.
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
    /// Maps a double value from a pre-scaled range to a scaled range.
    /// </summary>
    /// <remarks>
    /// <para>Function Name: NI:Analysis:Conditioning:Map Ranges (DBL).gvi</para>
    /// </remarks>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Map Ranges")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class MapRangesDBLNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The function path with single colons; the constructor's Target uses it with double
        /// colons.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Conditioning:Map Ranges (DBL).gvi".NotLocalized();
        /// <summary>
        /// Must match the name in the XmlParserFactoryMethod attribute on Create, so that a saved
        /// element of this name is parsed back into this class.
        /// </summary>
        internal const string ElementName = "MapRangesDBL";

        /// <summary>
        /// Constructs a new MapRangesDBLNode.
        /// </summary>
        public MapRangesDBLNode()
        {
            Target = QualifiedName.Parse("NI::Analysis::Conditioning::Map Ranges (DBL).gvi".NotLocalized());
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        #region XML Parsing and Initialization

        /// <summary>
        /// Create a new MapRangesDBLNode.
        /// </summary>
        /// <param name="elementCreateInfo">SourceModel parsing element creation info.</param>
        /// <returns>A new MapRangesDBLNode based on the parsed inputs.</returns>
        [XmlParserFactoryMethod("MapRangesDBL", "http://www.ni.com/LabVIEW.VI")]
        public static MapRangesDBLNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init adds the terminals, and the constructor only sets Target, so both must run.
            var newInstance = new MapRangesDBLNode();
            newInstance.Init(elementCreateInfo);
            return newInstance;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base initialization runs before the terminals are added.
            base.Init(elementCreateInfo);

            // Every terminal is a scalar Double and Optional. The left inputs are at x 0 and the
            // right outputs at x 50, each in rows 5, 15 and 25. The two bottom inputs sit at y 50.
            var L0 = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0, 5)); // 0x00000004
            L0.Usage = TerminalUsage.Optional;
            AddComponent(L0);
            var L1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0, 15)); // 0x00000005
            L1.Usage = TerminalUsage.Optional;
            AddComponent(L1);
            var L2 = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0, 25)); // 0x00000005
            L2.Usage = TerminalUsage.Optional;
            AddComponent(L2);
            var R0 = new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5)); // 0x00000005
            R0.Usage = TerminalUsage.Optional;
            AddComponent(R0);
            // R1 and R2 are outputs, although their aliases "scale" and "offset" are inputs on the
            // linear scale nodes.
            var R1 = new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15)); // 0x00000005
            R1.Usage = TerminalUsage.Optional;
            AddComponent(R1);
            var R2 = new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25)); // 0x00000005
            R2.Usage = TerminalUsage.Optional;
            AddComponent(R2);
            // B0 and B1 are inputs on the bottom edge, at x 15 and x 25.
            var B0 = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15, 50)); // 0x00000005
            B0.Usage = TerminalUsage.Optional;
            AddComponent(B0);
            var B1 = new NodeTerminal(Direction.Input, PFTypes.Double, "B1", new SMPoint(25, 50)); // 0x00000005
            B1.Usage = TerminalUsage.Optional;
            AddComponent(B1);
            // Runs after all eight terminals are added so the layout includes the bottom ones.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            if (component is NodeTerminal parsedTerminal)
            {
                // Compares only TerminalIdentifier and takes the first match.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // The existing terminal is removed before the base adds the parsed one, so
                    // each identifier keeps at most one terminal.
                    RemoveComponent(existingTerminal);
                }
            }
            // Both terminals and other components are added by the base at this point.
            base.AddParsedComponent(component);
        }

        #endregion
        
        #region Deployment

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this node, null as the second argument, and the terminal info to the
            // compilation node of the same name.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.MapRangesDBLNode(this, null, terminalInfo);
        }

        #endregion
        
        #region String Cleanup Data

        /// <summary>
        /// Shared by all instances and built on the first read of GetTerminalAliases.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <inheritdoc />
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    // There are eight entries, one for each terminal from Init. The map has no
                    // error in/out keys because the node has no error terminals.
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "pre-scaled low";
                    _terminalAliases["L2"] = "pre-scaled high";
                    _terminalAliases["R0"] = "scaled signal";
                    _terminalAliases["R1"] = "scale";
                    _terminalAliases["R2"] = "offset";
                    _terminalAliases["B0"] = "scaled low";
                    _terminalAliases["B1"] = "scaled high";
                }
                return _terminalAliases;
            }
        }
        
        #endregion
    }
}
