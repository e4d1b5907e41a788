/*
 * Defines the diagram node for a general polynomial fit whose signal input and best-fit output are
 * one-dimensional arrays of double analog waveforms. The constructor sets a default target, and
 * the XML factory Create then calls Init, which adds twelve terminals (eight inputs, four outputs)
 * and lays out the method call. When a saved document is parsed, AddParsedComponent swaps each
 * default terminal for the parsed terminal with the same identifier, so every identifier stays
 * present once. GetTerminalAliases maps the short identifiers to display names, and BuildDfirNode
 * hands this node and its terminal info to the compilation node of the same class name.
 */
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
    public sealed class CurveFittingGeneralPolynomialWaveformMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Shared by XmlElementName and the XmlParserFactoryMethod attribute on Create, so the name
        /// written out and the name the parser routes to Create stay the same.
        /// </summary>
        internal const string ElementName = "CurveFittingGeneralPolynomialWaveformMultipleChannel";
        /// <summary>
        /// Colon-separated function identifier; the constructor's default target is the
        /// double-colon form of the same path, parsed by QualifiedName.Parse.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Fitting:General Polynomial Fit Waveform NChan.gvi");
    
        /// <summary>
        /// Gets the XML element name of the source model element.
        /// </summary>
        public override XName XmlElementName
        {
            // Pairs ElementName with the same namespace string the factory attribute uses;
            // changing only one of them would break the match between saved and parsed elements.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveFittingGeneralPolynomialWaveformMultipleChannelNode"/> class.
        /// </summary>
        public CurveFittingGeneralPolynomialWaveformMultipleChannelNode()
        {
            // Set the default target. This can be changed by the XML parser later.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Fitting::General Polynomial Fit Waveform NChan.gvi"));
        }
        
        /// <summary>
        /// Maps the strings that uniquely identify terminals to the terminal names.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            // Builds the alias table on the first read and caches it in the static field, so every
            // later read, from any instance, returns the same dictionary.
            get
            {
                // Null means the table has not been built yet; once assigned it is never reset in
                // this class.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Keys are the terminal identifiers given to NodeTerminal in Init; each of the
                    // twelve identifiers there has exactly one entry here.
                    _terminalAliases["L0"] = "signal";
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
                // Returns the cached dictionary itself, so callers share one mutable instance.
                return _terminalAliases;
            }
        }
        /// <summary>
        /// Backing cache for GetTerminalAliases; stays null until that property is first read.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>
        /// Creates an instance of <see cref="CurveFittingGeneralPolynomialWaveformMultipleChannelNode"/>, usually as a result of
        /// parsing an XML document.
        /// </summary>
        /// <param name="elementCreateInfo">An instance of <see cref="IElementCreateInfo"/>.</param>
        /// <returns>The newly created <see cref="CurveFittingGeneralPolynomialWaveformMultipleChannelNode"/> instance.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static CurveFittingGeneralPolynomialWaveformMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor runs first, so Target already holds its default before Init adds any
            // terminals.
            var element = new CurveFittingGeneralPolynomialWaveformMultipleChannelNode();
            // Init is protected, so this factory is how the parser gets a node with its full
            // default terminal set before parsed children are added.
            element.Init(elementCreateInfo);
            return element;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CurveFittingGeneralPolynomialWaveformMultipleChannelNode"/> class.
        /// </summary>
        /// <param name="elementCreateInfo">An instance of <see cref="IElementCreateInfo"/>.</param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base initialization runs before any terminal is added, so the base class is set
            // up before AddComponent is called.
            base.Init(elementCreateInfo);
            
            // L0: signal
            var signalTerminal = new NodeTerminal(Direction.Input
                                              , PFTypes.DoubleAnalogWaveformArray1D
                                              , "L0"
                                              , new SMPoint(0, 5))
            {
              Usage = TerminalUsage.Control
            };

            // The signal terminal is the only one marked Control; the other eleven are Optional.
            AddComponent(signalTerminal);
            

            // L2: weight
            var weightTerminal = new NodeTerminal(Direction.Input
                                              , PFTypes.DoubleArray1D
                                              , "L2"
                                              , new SMPoint(0, 25))
            {
              Usage = TerminalUsage.Optional
            };

            // Identifiers encode the side and slot: L and R terminals sit at x 0 and 50 with y
            // equal to 10 times the digit plus 5, so L2 lands at y 25 and R4 at y 45.
            AddComponent(weightTerminal);
            

            // L3: tolerance
            var toleranceTerminal = new NodeTerminal(Direction.Input
                                              , PFTypes.Double
                                              , "L3"
                                              , new SMPoint(0, 35))
            {
              Usage = TerminalUsage.Optional
            };

            // Tolerance is a single double, while the signal is a waveform array and the weight is
            // a 1D double array.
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

            // T terminals sit on the top edge (y 0) with x equal to 10 times the digit plus 15, so
            // T1 is at x 25 and T2 at x 35.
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
                                              , PFTypes.DoubleAnalogWaveformArray1D
                                              , "R0"
                                              , new SMPoint(50, 5))
            {
              Usage = TerminalUsage.Optional
            };

            AddComponent(bestPolynomialFitTerminal);
            

            // R1: polynomial coefficients
            var polynomialCoefficientsTerminal = new NodeTerminal(Direction.Output
                                              , PFTypes.DoubleArray2D
                                              , "R1"
                                              , new SMPoint(50, 15))
            {
              Usage = TerminalUsage.Optional
            };

            // Coefficients are a 2D double array here, whereas the weight input and the residue
            // output are 1D double arrays.
            AddComponent(polynomialCoefficientsTerminal);
            

            // R4: error out
            var errorOutTerminal = new NodeTerminal(Direction.Output
                                              , PFTypes.Error
                                              , "R4"
                                              , new SMPoint(50, 45))
            {
              Usage = TerminalUsage.Optional
            };

            // The error out terminal on the right edge at y 45 mirrors error in on the left edge
            // at the same height.
            AddComponent(errorOutTerminal);
            

            // B0: algorithm
            var algorithmTerminal = new NodeTerminal(Direction.Input
                                              , TypedefsForAnalysisNodes.FitAlgorithm
                                              , "B0"
                                              , new SMPoint(15, 50))
            {
              Usage = TerminalUsage.Optional
            };

            // B terminals sit on the bottom edge (y 50) with x equal to 10 times the digit plus
            // 15, so B0 is at x 15 and B2 at x 35.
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
                                              , PFTypes.DoubleArray1D
                                              , "B2"
                                              , new SMPoint(35, 50))
            {
              Usage = TerminalUsage.Optional
            };

            // Residue is the fourth and last output; every other terminal added after error out is
            // an input.
            AddComponent(residueTerminal);
            
            // Runs only after all twelve terminals are added, so the layout is computed from the
            // complete terminal set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }
        
        /// <summary>
        /// Provides the hook to add a parsed terminal to the node.
        /// </summary>
        /// <param name="component">The parsed component.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Components that are not NodeTerminal skip the replacement check and go straight to
            // the base handler.
            var parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // Finds the default terminal that Init created under the same identifier, for
                // example the default weight terminal when a parsed "L2" arrives.
                var existingComponent = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingComponent != null)
                {
                    // Removing the default first keeps one terminal per identifier; without it the
                    // node would hold both the default and the parsed terminal.
                    RemoveComponent(existingComponent);
                }
            }
            
            // Adds the parsed component after any same-identifier default has been removed.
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
            // Builds the compilation node from this source node and the terminal info, passing
            // null as the second argument; the helper is not passed on.
            return new Restricted.LabVIEW.Analysis.Compilation.CurveFittingGeneralPolynomialWaveformMultipleChannelNode(this, null, terminalInfo);
        }
    }
}
