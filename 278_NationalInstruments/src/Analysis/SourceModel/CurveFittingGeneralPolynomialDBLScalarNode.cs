using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Class providing an SM model of the NI::Analysis::Fitting::General Polynomial Fit (Scalar DBL).gvi. For more information see
    /// <seealso cref="IDfirBuilderNodeProvider"/> 
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Math:General Polynomial Fit")]
    [System.ComponentModel.Composition.PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    sealed public class CurveFittingGeneralPolynomialDBLScalarNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// XML element name for this node; Create registers under it with the same namespace, so
        /// renaming it means files saved under the old name no longer resolve to this class.
        /// </summary>
        internal const string ElementName = "CurveFittingGeneralPolynomialDBLScalar";

        public CurveFittingGeneralPolynomialDBLScalarNode()
        {
            // The constructor only sets the target function; terminals come from Init, so a node
            // built with "new" alone has no terminals until Init runs.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Fitting::General Polynomial Fit (Scalar DBL).gvi"));
        } 

        /// <summary>
        /// Called once in the nodes lifetime to handle initial creation
        /// </summary>
        /// <param name="elementCreateInfo">Initialization info for the node to create itself with</param>
        protected override void Init (IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);

            // Terminal names such as "L0" are the keys that GetTerminalAliases and
            // AddParsedComponent match on, so each must stay unique on this node and agree with
            // the alias table.
            NodeTerminal nt1 = new NodeTerminal(
                NationalInstruments.SourceModel.Direction.Input,
                PFTypes.Double,
                "L0",
                new SMPoint(0, 5));
            // Method usage is set only on "L0" and "L1"; every other terminal here uses Connector
            // usage.
            nt1.Usage = TerminalUsage.Optional;
            AddComponent(nt1);

            NodeTerminal nt0 = new NodeTerminal(
                NationalInstruments.SourceModel.Direction.Input,
                PFTypes.Double,
                "L1",
                new SMPoint(0, 15));
            nt0.Usage = TerminalUsage.Optional;
            AddComponent(nt0);

            // No "L2" terminal is declared, so the left side runs L0, L1, L3, L4 at heights 5, 15,
            // 35 and 45.
            NodeTerminal nt2 = new NodeTerminal(
                NationalInstruments.SourceModel.Direction.Input,
                PFTypes.Int32,
                "L3",
                new SMPoint(0, 35));
            nt2.Usage = TerminalUsage.Optional;
            AddComponent(nt2);

            NodeTerminal nt5 = new NodeTerminal(
                NationalInstruments.SourceModel.Direction.Input,
                PFTypes.Boolean,
                "T0",
                new SMPoint(15, 0));
            nt5.Usage = TerminalUsage.Optional;
            AddComponent(nt5);

            NodeTerminal nt4 = new NodeTerminal(
                NationalInstruments.SourceModel.Direction.Input,
                PFTypes.Int32,
                "T1",
                new SMPoint(25, 0));
            nt4.Usage = TerminalUsage.Optional;
            AddComponent(nt4);

            // Output terminals sit at x = 50 on the right edge, matching the inputs at x = 0 on
            // the left edge.
            NodeTerminal nt9 = new NodeTerminal(
                NationalInstruments.SourceModel.Direction.Output,
                PFTypes.DoubleArray1D,
                "R0",
                new SMPoint(50, 5));
            nt9.Usage = TerminalUsage.Optional;
            AddComponent(nt9);

            NodeTerminal nt8 = new NodeTerminal(
                NationalInstruments.SourceModel.Direction.Output,
                PFTypes.DoubleArray1D,
                "R1",
                new SMPoint(50, 15));
            nt8.Usage = TerminalUsage.Optional;
            AddComponent(nt8);

            // Terminals named "B*" sit on the bottom edge at y = 50, spaced 10 apart at x = 15, 25
            // and 35.
            NodeTerminal nt11 = new NodeTerminal(
                NationalInstruments.SourceModel.Direction.Input,
                TypedefsForAnalysisNodes.FitAlgorithm,
                "B0",
                new SMPoint(15, 50));
            nt11.Usage = TerminalUsage.Optional;
            AddComponent(nt11);

            NodeTerminal nt10 = new NodeTerminal(
                NationalInstruments.SourceModel.Direction.Input,
                TypedefsForAnalysisNodes.FitMethod,
                "B1",
                new SMPoint(25, 50));
            nt10.Usage = TerminalUsage.Optional;
            AddComponent(nt10);

            //error in
            NodeTerminal nt12 = new NodeTerminal(
                NationalInstruments.SourceModel.Direction.Input,
                PFTypes.Error,
                "L4",
                new SMPoint(0, 45));
            nt12.Usage = TerminalUsage.Optional;
            AddComponent(nt12);

            //error out
            NodeTerminal nt13 = new NodeTerminal(
                NationalInstruments.SourceModel.Direction.Output,
                PFTypes.Error,
                "R4",
                new SMPoint(50, 45));
            nt13.Usage = TerminalUsage.Optional;
            AddComponent(nt13);

            // The "B2" residue terminal is an output even though it shares the bottom edge with
            // the "B0" and "B1" inputs.
            NodeTerminal nt14 = new NodeTerminal(
                NationalInstruments.SourceModel.Direction.Output,
                PFTypes.Double,
                "B2",
                new SMPoint(35, 50));
            nt14.Usage = TerminalUsage.Optional;
            AddComponent(nt14);

            // Layout runs once, after all terminals exist, so it sees the full set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Used to do common processing on component as it is added - Added to xml parsing code path only
        /// </summary>
        /// <param name="component">The parsed element to add to the SM model</param>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            // When a saved file is loaded, Init has already added the default terminals; a parsed
            // terminal replaces the default with the same identifier so each one appears only
            // once.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // FirstOrDefault yields null when no default terminal matches, and then the parsed
                // terminal is simply added.
                Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }
            // Components that are not terminals pass through unchanged.
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Xml element name for this class
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName { get { return System.Xml.Linq.XName.Get(ElementName, "http://www.vendor.example/LabVIEW.VI"); } }

        /// <summary>
        /// Factory method required to enable the appropriate create code to be called on missing symbol.
        /// This method is the standard manner of creating symbols and should be used
        /// rather than the constructor to create an element
        /// </summary>
        /// <param name="elementCreateInfo">Standard create info for elements</param>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/LabVIEW.VI")]
        public static CurveFittingGeneralPolynomialDBLScalarNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init must run before the node is returned, or the XML parser would receive a node
            // without terminals.
            CurveFittingGeneralPolynomialDBLScalarNode node = new CurveFittingGeneralPolynomialDBLScalarNode();
            node.Init(elementCreateInfo);
            return node;
        }

        /// <summary>
        /// The function identifier of the associated gbx.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Fitting:General Polynomial Fit (Scalar DBL).gvi");

        /// <summary>
        /// Return the DFIR building class for this plugin node.
        /// </summary>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compiler node receives this source node and the terminal info; the second
            // argument is passed as null.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.CurveFittingGeneralPolynomialDBLScalarNode(this, null, terminalInfo);
        }

        private static IDictionary<string, string> _terminalAliases = null; // Initialized lazily

        /// <summary>
        /// Dictionary providing mapping from terminal names to aliases. Used when
        /// marking data communication edges as unclear, and later when providing alternate
        /// terminal names for terminals.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get 
            {
                // The table is built on first access; no lock guards this, so two threads reaching
                // it at once could each build one, both holding the same entries.
                if (_terminalAliases == null)
                {
                    var aliases = new Dictionary<string, string>();
                    // Keys must match the terminal names declared in Init; a terminal without an
                    // entry gets no alias.
                    aliases["L0"] = "y";
                    aliases["L1"] = "x";
                    aliases["L3"] = "block size";
                    aliases["T0"] = "reset";
                    aliases["T1"] = "polynomial order";
                    aliases["R0"] = "best polynomial fit";
                    aliases["R1"] = "polynomial coefficients";
                    aliases["B0"] = "algorithm";
                    aliases["B1"] = "method";
                    aliases["L4"] = "error in";
                    aliases["R4"] = "error out";
                    aliases["B2"] = "residue";
                    System.Threading.Volatile.Write(ref _terminalAliases, aliases);
                }
                return _terminalAliases;
            }
        }
    }
}
