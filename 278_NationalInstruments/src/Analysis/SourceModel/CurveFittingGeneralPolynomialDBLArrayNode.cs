/*
 * Defines the editor-side node for a general polynomial fit over double arrays. The parser calls
 * Create, which constructs the node and then runs Init. Init adds thirteen optional terminals at
 * positions scaled to the icon size, then lays out the method call. While a saved diagram loads,
 * AddParsedComponent swaps each code-built terminal for the parsed terminal with the same
 * identifier. BuildDfirNode hands the node to the compile-side class of the same name, and
 * GetTerminalAliases lazily maps terminal identifiers to display names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// The overload key in this attribute differs from FunctionIdentifier and Target, which both
    /// name the fitting .gvi rather than a Math path.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Math:General Polynomial Fit")]
    public sealed class CurveFittingGeneralPolynomialDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Properties
        /// <summary>
        /// This one constant serves both XmlElementName and the parser factory attribute, so
        /// renaming it changes which saved elements load as this node.
        /// </summary>
        internal const string ElementName = "CurveFittingGeneralPolynomialDBLArray";
        /// <summary>
        /// Uses single-colon separators, while the constructor parses a double-colon form of the
        /// same path into Target.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Fitting:General Polynomial Fit.gvi");
        #endregion

        #region Constructors
        public CurveFittingGeneralPolynomialDBLArrayNode() : base()
        {
            // Target is set in the constructor, so it exists before Init runs and also for nodes
            // built directly rather than through Create.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Fitting::General Polynomial Fit.gvi"));
        }
        #endregion

        public override XName XmlElementName
        {
            // The name and namespace must match the XmlParserFactoryMethod arguments so that saved
            // elements load back into this class.
            get { return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName); }
        }

        #region XmlParserFactoryMethods
        /// <summary>
        /// Terminals are created in Init, not in the constructor, so a node built with only new has
        /// no terminals until Init runs.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static CurveFittingGeneralPolynomialDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            var node = new CurveFittingGeneralPolynomialDBLArrayNode();
            node.Init(elementCreateInfo);
            return node;
        }
        #endregion

        #region Overrides
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs first; the terminal positions below are computed from
            // IconWidth and IconHeight.
            base.Init(elementCreateInfo);

            // Normalized from icon locations 
            // Add left terminals
            // y
            var yTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0 / 50f * IconWidth, 5 / 60f * IconHeight));
            // Positions are fractions of the icon size; with a 60-high icon, y sits at 5/60 × 60 =
            // 5 and each following left terminal is 10 units lower. Every terminal in this method
            // is Optional, so none has to be wired.
            yTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(yTerminal);

            // x
            var xTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L1", new SMPoint(0 / 50f * IconWidth, 15 / 60f * IconHeight));
            xTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(xTerminal);

            // weight
            var weightTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L2", new SMPoint(0 / 50f * IconWidth, 25 / 60f * IconHeight));
            weightTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(weightTerminal);

            // tolerance
            var toleranceTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L3", new SMPoint(0 / 50f * IconWidth, 35 / 60f * IconHeight));
            toleranceTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(toleranceTerminal);

            // error in
            var errorInTerminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0 / 50f * IconWidth, 45 / 60f * IconHeight));
            errorInTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(errorInTerminal);

            // Add top terminals
            // polynomial order
            var polynomialOrderTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "T1", new SMPoint(25 / 60f * IconWidth, 0 / 55f * IconHeight));
            // The top row uses 60 as the width denominator and 55 for height; polynomial order
            // sits at 25/60 of the width and at y = 0.
            polynomialOrderTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(polynomialOrderTerminal);

            // coefficient constraint
            var coefficientConstraintTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.PolynomialFitCoefficientConstraint, "T2", new SMPoint(35 / 60f * IconWidth, 0 / 55f * IconHeight));
            coefficientConstraintTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(coefficientConstraintTerminal);

            // Add right terminals
            // best polynomial fit
            var bestPolynomialFitTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50 / 50f * IconWidth, 5 / 60f * IconHeight));
            // 50/50 puts the right column on the right edge. R1 follows R0, and R4 skips R2 and R3
            // so that error out lines up with error in at 45/60.
            bestPolynomialFitTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(bestPolynomialFitTerminal);

            // polynomial coefficients
            var polynomialCoefficientsTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50 / 50f * IconWidth, 15 / 60f * IconHeight));
            polynomialCoefficientsTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(polynomialCoefficientsTerminal);

            // error out
            var errorOutTerminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50 / 50f * IconWidth, 45 / 60f * IconHeight));
            errorOutTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(errorOutTerminal);

            // Add bottom terminals 
            // algorithm
            var algorithmTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.FitAlgorithm, "B0", new SMPoint(15 / 55f * IconWidth, 50 / 60f * IconHeight));
            // The bottom row sits at 50/60 of the height, not at the full height, and spaces its
            // terminals 10/55 of the width apart.
            algorithmTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(algorithmTerminal);

            // method
            var methodTerminal = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.FitMethod, "B1", new SMPoint(25 / 55f * IconWidth, 50 / 60f * IconHeight));
            methodTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(methodTerminal);

            // residue
            var residueTerminal = new NodeTerminal(Direction.Output, PFTypes.Double, "B2", new SMPoint(35 / 55f * IconWidth, 50 / 60f * IconHeight));
            residueTerminal.Usage = TerminalUsage.Optional;
            this.AddComponent(residueTerminal);

            // Runs only after every terminal is added, so the layout covers the full terminal set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Init has already created terminals by the time a saved element's children are parsed.
        /// For example, a parsed "L3" first removes the code-built tolerance terminal and then is
        /// added itself, so no duplicate remains. Parsed components that are not terminals, or
        /// terminals whose identifier matches nothing, go straight to the base class.
        /// </summary>
        protected override void AddParsedComponent(NationalInstruments.SourceModel.Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // remove terminals created in code with Labview terminal ids
                var existingTerminal = this.Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                // FirstOrDefault removes only the first terminal with a matching identifier.
                if (existingTerminal != null)
                    this.RemoveComponent(existingTerminal);
            }
            // add 
            base.AddParsedComponent(component);
        }
        #endregion

        #region IDfirBuilderNode Members
        /// <summary>
        /// Build the Dfir Node.
        /// </summary>
        /// <param name="terminalInfo">The PluginNodeTerminalInfo to use to create the DFIR node.</param>
        /// <param name="helper">The IPluginNodeDfirBuilderHelper for this node.</param>
        /// <returns>The Dfir node.</returns>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds the compile-side node with the same class name from the Restricted
            // compilation namespace, passing this source node and terminalInfo, with null as the
            // middle argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.CurveFittingGeneralPolynomialDBLArrayNode(this, null, terminalInfo);
        }
        #endregion IDfirBuilderNode Members

        #region Localized Terminal Aliases
        /// <summary>
        /// The cache is static, so every instance of this node type shares one dictionary.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled on first read only. The keys match the identifiers given in Init, so gaps
                // such as T0, R2 and R3 are absent here too.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    _terminalAliases["L0"] = "y";
                    _terminalAliases["L1"] = "x";
                    _terminalAliases["L2"] = "weight";
                    _terminalAliases["L3"] = "tolerance";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T1"] = "polynomial order";
                    _terminalAliases["T2"] = "coefficient constraint";
                    _terminalAliases["R0"] = "best polynomial fit";
                    _terminalAliases["R1"] = "polynomial coefficients";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "algorithm";
                    _terminalAliases["B1"] = "method";
                    _terminalAliases["B2"] = "residue";
                }
                // Each call returns the same instance, so changes a caller makes are seen by every
                // later caller.
                return _terminalAliases;
            }
        }
        #endregion Localized Terminal Aliases
    }
}
