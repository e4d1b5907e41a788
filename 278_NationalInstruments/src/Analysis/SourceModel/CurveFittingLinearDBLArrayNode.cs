/*
 * Defines the source-model node for a linear curve fit over double arrays, with twelve terminals
 * whose types and positions are fixed in Init. Create, the XML factory, constructs the node and
 * runs Init, which adds the default terminals and then calls LayoutMethodCall. During parsing,
 * AddParsedComponent swaps a default terminal for a parsed one with the same identifier.
 * BuildDfirNode hands the node and its terminal info to a compilation-side class of the same name,
 * and GetTerminalAliases builds, on first use, a static map from terminal identifiers to names
 * such as "slope" and "intercept".
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.Analysis.SourceModel;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;

namespace NationalInstruments.Analysis.SourceModel
{
    [ExportOverloadInformation("NI:Analysis:Math:Linear Fit")]
    public sealed class CurveFittingLinearDBLArrayNode :
        BaseAnalysisNode,
        IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Shared by XmlElementName and the XmlParserFactoryMethod attribute on Create, so changing
        /// it changes the element name this node is reported and parsed under.
        /// </summary>
        internal const string ElementName = "CurveFittingLinearDBLArray";
        /// <summary>
        /// Filled on the first read of GetTerminalAliases and then kept for the lifetime of the
        /// type, shared by every instance.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        public CurveFittingLinearDBLArrayNode()
        {
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Fitting::Linear Fit.gvi"));
        }

        public override XName XmlElementName { get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); } }
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Fitting:Linear Fit.gvi");

        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static CurveFittingLinearDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new CurveFittingLinearDBLArrayNode();
            // Init must run before the node is returned, because that is where the default
            // terminals are added.
            element.Init(elementCreateInfo);
            return element;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);
            // Left-side inputs sit at x = 0 and y = 5 + 10 × the index in the identifier, so L4
            // lands at y = 45. Every terminal in this node is marked Required.
            var L0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0, 5)) { Usage = TerminalUsage.Required };
            AddComponent(L0);
            var L1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.DoubleArray1D, "L1", new SMPoint(0, 15)) { Usage = TerminalUsage.Required };
            AddComponent(L1);
            var L2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.DoubleArray1D, "L2", new SMPoint(0, 25)) { Usage = TerminalUsage.Required };
            AddComponent(L2);
            var L3 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Double, "L3", new SMPoint(0, 35)) { Usage = TerminalUsage.Required };
            AddComponent(L3);
            var L4 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45)) { Usage = TerminalUsage.Required };
            AddComponent(L4);
            var R0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Required };
            AddComponent(R0);
            // Right-side outputs use x = 50 and the same vertical rule. There is no R3, so the
            // slot at y = 35 stays empty and R4 sits at y = 45, level with L4.
            var R1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15)) { Usage = TerminalUsage.Required };
            AddComponent(R1);
            var R2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25)) { Usage = TerminalUsage.Required };
            AddComponent(R2);
            var R4 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) { Usage = TerminalUsage.Required };
            AddComponent(R4);
            // The bottom row sits at y = 50 with x = 15 + 10 × index: B0 at 15, B1 at 25, B2 at
            // 35. B0 and B1 take analysis typedefs rather than built-in types, and B2 is an output
            // even though it is on the bottom edge.
            var B0 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.LinearFitParameterBounds, "B0", new SMPoint(15, 50)) { Usage = TerminalUsage.Required };
            AddComponent(B0);
            var B1 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Input, TypedefsForAnalysisNodes.FitMethod, "B1", new SMPoint(25, 50)) { Usage = TerminalUsage.Required };
            AddComponent(B1);
            var B2 = new NodeTerminal(NationalInstruments.SourceModel.Direction.Output, PFTypes.Double, "B2", new SMPoint(35, 50)) { Usage = TerminalUsage.Required };
            AddComponent(B2);
            LayoutMethodCall();
        }

        /// <summary>
        /// Adds the parsed component. A parsed NodeTerminal replaces any existing terminal with the same identifier.
        /// </summary>
        /// <param name="component">The parsed component.</param>
        protected override void AddParsedComponent(Element component)
        {
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Only the first terminal with a matching identifier is removed. A component that
                // is not a NodeTerminal skips this check and goes straight to the base.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    // A terminal with the same identifier already exists and is replaced by the parsed one.
                    RemoveComponent(existingTerminal);
                }
            }
            base.AddParsedComponent(component);
        }

        #region IDfirBuilderNodeProvider Members

        /// <summary>
        /// Creates the DFIR node for the CurveFittingLinearFit node.
        /// </summary>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Forwards this source node and terminalInfo to the compilation-side node of the same
            // name, which is returned as the DFIR node.
            return new Restricted.LabVIEW.Analysis.Compilation.CurveFittingLinearDBLArrayNode(this, null, terminalInfo);
        }

        #endregion
        /// <summary>Gets a dictionary which maps Analysis node terminals to terminal aliases.</summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The map is filled only on the first read, and later reads return the same
                // instance, so a change made through the returned dictionary is seen by every
                // later caller. Its keys are exactly the twelve identifiers created in Init.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "y";
                    _terminalAliases["L1"] = "x";
                    _terminalAliases["L2"] = "weight";
                    _terminalAliases["L3"] = "tolerance";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R0"] = "best linear fit";
                    _terminalAliases["R1"] = "slope";
                    _terminalAliases["R2"] = "intercept";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "parameter bounds";
                    _terminalAliases["B1"] = "method";
                    _terminalAliases["B2"] = "residue";
                }

                return _terminalAliases;
            }
        }
    }
}
