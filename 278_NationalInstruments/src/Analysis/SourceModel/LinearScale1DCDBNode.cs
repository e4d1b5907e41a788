/*
 * Defines the diagram node for the linear scale function on a one-dimensional complex-double
 * array. Create runs the constructor, which sets Target, and then Init, which adds six optional
 * terminals and lays them out: the signal array, complex scale and offset, the scaled array
 * output, and an error in/out pair. AddParsedComponent lets a terminal read from XML take the
 * place of one with the same identifier. BuildDfirNode hands the node to the compilation-side
 * class of the same name, and GetTerminalAliases maps the short terminal identifiers to display
 * names.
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
    /// Applies a linear scale and offset to the elements of a 1D CDB.  (1D CDB)
    /// </summary>
    /// <remarks>
    /// <para>Function Name: NI:Analysis:Conditioning:Linear Scale (1D CDB).gvi</para>
    /// </remarks>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Linear Scale")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class LinearScale1DCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The function path with single-colon separators; the constructor's Target parses the same
        /// path written with double-colon separators.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Conditioning:Linear Scale (1D CDB).gvi".NotLocalized();
        /// <summary>
        /// Must equal the name given to the XmlParserFactoryMethod attribute on Create, so that an
        /// element saved under XmlElementName is parsed back through Create.
        /// </summary>
        internal const string ElementName = "LinearScale1DCDB";
        
        /// <summary>
        /// Constructs a new LinearScale1DCDBNode.
        /// </summary>
        public LinearScale1DCDBNode()
        {
            Target = QualifiedName.Parse("NI::Analysis::Conditioning::Linear Scale (1D CDB).gvi".NotLocalized());
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        #region XML Parsing and Initialization
        
        /// <summary>
        /// Create a new LinearScale1DCDBNode.
        /// </summary>
        /// <param name="elementCreateInfo">SourceModel parsing element creation info.</param>
        /// <returns>A new LinearScale1DCDBNode based on the parsed inputs.</returns>
        [XmlParserFactoryMethod("LinearScale1DCDB", "http://www.ni.com/LabVIEW.VI")]
        public static LinearScale1DCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor adds no terminals, so Init must run before the node is returned; a
            // node built with the constructor alone has no terminals.
            var newInstance = new LinearScale1DCDBNode();
            newInstance.Init(elementCreateInfo);
            return newInstance;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base initialization runs first, and this node's terminals are added after it.
            base.Init(elementCreateInfo);

            // Every terminal here is Optional. Inputs sit at x 0 and outputs at x 50. The data
            // terminals use rows 5, 15 and 25, and the error pair uses row 45. L0 and R0 share row
            // 5, so the signal input lines up with the scaled signal output.
            var L0 = new NodeTerminal(Direction.Input, PFTypes.ComplexDoubleArray1D, "L0", new SMPoint(0, 5)); // 0x00000004
            L0.Usage = TerminalUsage.Optional;
            AddComponent(L0);
            var L1 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "L1", new SMPoint(0, 15)); // 0x00000005
            L1.Usage = TerminalUsage.Optional;
            AddComponent(L1);
            var L2 = new NodeTerminal(Direction.Input, PFTypes.ComplexDouble, "L2", new SMPoint(0, 25)); // 0x00000005
            L2.Usage = TerminalUsage.Optional;
            AddComponent(L2);
            var R0 = new NodeTerminal(Direction.Output, PFTypes.ComplexDoubleArray1D, "R0", new SMPoint(50, 5)); // 0x00000005
            R0.Usage = TerminalUsage.Optional;
            AddComponent(R0);

            // The error pair shares row 45 on both sides, leaving row 35 empty.
            var L4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)); // 0x00000005
            L4.Usage = TerminalUsage.Optional;
            AddComponent(L4);
            var R4 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)); // 0x00000005
            R4.Usage = TerminalUsage.Optional;
            AddComponent(R4);
            // Runs only after all six terminals have been added, so the layout sees the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            if (component is NodeTerminal parsedTerminal)
            {
                // Matches on TerminalIdentifier alone, and the first match is the one removed.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // Removing the existing terminal before the base adds the parsed one keeps a
                    // single terminal per identifier. A saved terminal therefore replaces the one
                    // already present instead of sitting beside it.
                    RemoveComponent(existingTerminal);
                }
            }
            // Components that are not terminals are passed to the base unchanged.
            base.AddParsedComponent(component);
        }

        #endregion
        
        #region Deployment

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compilation node of the same name, passing this node, null as the second
            // argument, and the terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.LinearScale1DCDBNode(this, null, terminalInfo);
        }

        #endregion
        
        #region String Cleanup Data

        /// <summary>
        /// Static, so a single map serves every instance. It is built on the first read of
        /// GetTerminalAliases and returned as is on every later read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <inheritdoc />
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    // The keys are the identifiers passed to the NodeTerminal constructors in
                    // Init. Renaming a terminal there means renaming its key here.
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
