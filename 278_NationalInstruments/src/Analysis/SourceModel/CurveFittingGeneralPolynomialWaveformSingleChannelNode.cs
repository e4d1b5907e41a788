using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Provides the source model for the "NI:Analysis:Math:General Polynomial Fit"
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Math:General Polynomial Fit")]
    public sealed class CurveFittingGeneralPolynomialWaveformSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name under which this node is written to and read from saved documents; renaming
        /// it stops existing documents from resolving to this class through the parser factory
        /// method below.
        /// </summary>
        internal const string ElementName = "CurveFittingGeneralPolynomialWaveformSingleChannel";
        /// <summary>
        /// Colon-separated identifier of the function this node calls, while the default Target in
        /// the constructor spells the same path with double colons for QualifiedName.Parse.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Fitting:General Polynomial Fit Waveform.gvi");
    
        /// <summary>
        /// Gets the XML element name of the source model element.
        /// </summary>
        public override XName XmlElementName
        {
            // The namespace must match the one given to XmlParserFactoryMethod on Create, or
            // saving and loading would use different qualified names.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveFittingGeneralPolynomialWaveformSingleChannelNode"/> class.
        /// </summary>
        public CurveFittingGeneralPolynomialWaveformSingleChannelNode()
        {
            // Set the default target. This can be changed by the XML parser later.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Fitting::General Polynomial Fit Waveform.gvi"));
        }
        
        /// <summary>
        /// Maps the strings that uniquely identify terminals to the terminal names.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built lazily on first read and then cached for the life of the process; the null
                // check has no lock, so two threads reading at once may each build a dictionary,
                // with the later one kept.
                if (_terminalAliases == null)
                {
                    var aliases = new Dictionary<string, string>();
                    // Keys are the terminal identifiers given to each NodeTerminal in Init, so
                    // every key here must match an identifier created there.
                    aliases["L0"] = SignalTerminalName;
                    // L1 and R2/R3 are absent because this node declares no terminals with those
                    // identifiers.
                    aliases["L2"] = WeightTerminalName;
                    aliases["L3"] = ToleranceTerminalName;
                    aliases["L4"] = ErrorInTerminalName;
                    aliases["T1"] = PolynomialOrderTerminalName;
                    aliases["T2"] = CoefficientConstraintTerminalName;
                    aliases["R0"] = BestPolynomialFitTerminalName;
                    aliases["R1"] = PolynomialCoefficientsTerminalName;
                    aliases["R4"] = ErrorOutTerminalName;
                    // The B prefix marks the bottom edge; these three terminals sit at y = 50 in
                    // Init.
                    aliases["B0"] = AlgorithmTerminalName;
                    aliases["B1"] = MethodTerminalName;
                    aliases["B2"] = ResidueTerminalName;
                    System.Threading.Volatile.Write(ref _terminalAliases, aliases);
                }
                return _terminalAliases;
            }
        }
        private static IDictionary<string, string> _terminalAliases;

        #region Declared Terminal Names

        /// <summary>
        /// The "signal" terminal.
        /// </summary>
        public const string SignalTerminalName = "signal";
        
        /// <summary>
        /// The "weight" terminal.
        /// </summary>
        public const string WeightTerminalName = "weight";
        
        /// <summary>
        /// The "tolerance" terminal.
        /// </summary>
        public const string ToleranceTerminalName = "tolerance";
        
        /// <summary>
        /// The "error in" terminal.
        /// </summary>
        public const string ErrorInTerminalName = "error in";
        
        /// <summary>
        /// The "polynomial order" terminal.
        /// </summary>
        public const string PolynomialOrderTerminalName = "polynomial order";
        
        /// <summary>
        /// The "coefficient constraint" terminal.
        /// </summary>
        public const string CoefficientConstraintTerminalName = "coefficient constraint";
        
        /// <summary>
        /// The "best polynomial fit" terminal.
        /// </summary>
        public const string BestPolynomialFitTerminalName = "best polynomial fit";
        
        /// <summary>
        /// The "polynomial coefficients" terminal.
        /// </summary>
        public const string PolynomialCoefficientsTerminalName = "polynomial coefficients";
        
        /// <summary>
        /// The "error out" terminal.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";
        
        /// <summary>
        /// The "algorithm" terminal.
        /// </summary>
        public const string AlgorithmTerminalName = "algorithm";
        
        /// <summary>
        /// The "method" terminal.
        /// </summary>
        public const string MethodTerminalName = "method";
        
        /// <summary>
        /// The "residue" terminal.
        /// </summary>
        public const string ResidueTerminalName = "residue";
        
        #endregion

        /// <summary>
        /// Creates an instance of <see cref="CurveFittingGeneralPolynomialWaveformSingleChannelNode"/>, usually as a result of
        /// parsing an XML document.
        /// </summary>
        /// <param name="elementCreateInfo">An instance of <see cref="IElementCreateInfo"/>.</param>
        /// <returns>The newly created <see cref="CurveFittingGeneralPolynomialWaveformSingleChannelNode"/> instance.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static CurveFittingGeneralPolynomialWaveformSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets a default Target before Init runs, so parsed content can still
            // replace it.
            var element = new CurveFittingGeneralPolynomialWaveformSingleChannelNode();
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveFittingGeneralPolynomialWaveformSingleChannelNode"/> class.
        /// </summary>
        /// <param name="elementCreateInfo">An instance of <see cref="IElementCreateInfo"/>.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs first; the terminals below are added after it, in
            // declaration order.
            base.Init(elementCreateInfo);
            
            // L0: signal
            var signalTerminal = new NodeTerminal(Direction.Input
                                              , PFTypes.DoubleAnalogWaveform
                                              , "L0"
                                              , new SMPoint(0, 5))
            {
              Usage = TerminalUsage.Control
            };

            AddComponent(signalTerminal);
            

            // L2: weight
            var weightTerminal = new NodeTerminal(Direction.Input
                                              , PFTypes.DoubleArray1D
                                              , "L2"
                                              , new SMPoint(0, 25))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(weightTerminal);
            

            // L3: tolerance
            var toleranceTerminal = new NodeTerminal(Direction.Input
                                              , PFTypes.Double
                                              , "L3"
                                              , new SMPoint(0, 35))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(toleranceTerminal);
            

            // L4: error in
            var errorInTerminal = new NodeTerminal(Direction.Input
                                              , PFTypes.Error
                                              , "L4"
                                              , new SMPoint(0, 45))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(errorInTerminal);
            

            // T1: polynomial order
            var polynomialOrderTerminal = new NodeTerminal(Direction.Input
                                              , PFTypes.Int32
                                              , "T1"
                                              , new SMPoint(25, 0))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(polynomialOrderTerminal);
            

            // T2: coefficient constraint
            var coefficientConstraintTerminal = new NodeTerminal(Direction.Input
                                              , TypedefsForAnalysisNodes.PolynomialFitCoefficientConstraint
                                              , "T2"
                                              , new SMPoint(35, 0))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(coefficientConstraintTerminal);
            

            // R0: best polynomial fit
            var bestPolynomialFitTerminal = new NodeTerminal(Direction.Output
                                              , PFTypes.DoubleAnalogWaveform
                                              , "R0"
                                              , new SMPoint(50, 5))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(bestPolynomialFitTerminal);
            

            // R1: polynomial coefficients
            var polynomialCoefficientsTerminal = new NodeTerminal(Direction.Output
                                              , PFTypes.DoubleArray1D
                                              , "R1"
                                              , new SMPoint(50, 15))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(polynomialCoefficientsTerminal);
            

            // R4: error out
            var errorOutTerminal = new NodeTerminal(Direction.Output
                                              , PFTypes.Error
                                              , "R4"
                                              , new SMPoint(50, 45))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(errorOutTerminal);
            

            // B0: algorithm
            var algorithmTerminal = new NodeTerminal(Direction.Input
                                              , TypedefsForAnalysisNodes.FitAlgorithm
                                              , "B0"
                                              , new SMPoint(15, 50))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(algorithmTerminal);
            

            // B1: method
            var methodTerminal = new NodeTerminal(Direction.Input
                                              , TypedefsForAnalysisNodes.FitMethod
                                              , "B1"
                                              , new SMPoint(25, 50))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(methodTerminal);
            

            // B2: residue
            var residueTerminal = new NodeTerminal(Direction.Output
                                              , PFTypes.Double
                                              , "B2"
                                              , new SMPoint(35, 50))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(residueTerminal);
            
            // Runs once after all terminals exist so the call layout sees the full set; adding a
            // terminal after this line would leave it out of this layout pass.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Provides the hook to add a parsed terminal to the node.
        /// </summary>
        /// <param name="component">The parsed component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Non-terminal components pass straight through to the base hook.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Match on TerminalIdentifier so a parsed terminal replaces the default one Init
                // created with the same identifier rather than adding a duplicate; identifiers
                // with no match are added as new.
                var existingComponent = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingComponent != null)
                {
                    // The default is removed before the parsed one is added, so at most one
                    // terminal per identifier exists once parsing finishes.
                    RemoveComponent(existingComponent);
                }
            }
            
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Builds the compiler API node from the source model.
        /// </summary>
        /// <param name="terminalInfo">The terminal information from the source node.</param>
        /// <param name="helper">Provides information about the Watson graph.</param>
        /// <returns>The new compiler API node.</returns>
        public Dfir.Node BuildDfirNode(Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The second constructor argument is passed as null and the helper parameter is not
            // used.
            return new Restricted.LabVIEW.Analysis.Compilation.CurveFittingGeneralPolynomialWaveformSingleChannelNode(this, null, terminalInfo);
        }
    }
}
