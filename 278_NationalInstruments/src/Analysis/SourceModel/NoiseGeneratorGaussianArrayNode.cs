using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// Noise Generator (Gaussian array) function VI SourceModel Element.
    /// </summary>
    [ExportOverloadInformation("")]
    public sealed class NoiseGeneratorGaussianArrayNode :
    NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode,
        IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The XML tag name for saving. It must match the parser factory attribute on Create so
        /// files load back.
        /// </summary>
        internal const String ElementName = "NoiseGeneratorGaussianArray";
        /// <summary>
        /// Single-colon separators here, double colons in the constructor's Target.
        /// </summary>
        internal static readonly String FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Gaussian White Noise.gvi");

        /// <summary>
        /// Filled on the first read of GetTerminalAliases and shared by every caller after that.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases = null;

        #region Overridden Properties

        /// <summary>
        /// The element name that should be used when writing this element to XML.
        /// </summary>
        public override XName XmlElementName
        {
            // The element name plus the LabVIEW.VI namespace, the same pair registered on Create.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        #endregion
        #region Terminal Names
        /// <summary>Terminal name used for the WireID "L0".</summary>
        public const String StandardDeviationTerminalName = "standard deviation";
        /// <summary>Terminal name used for the WireID "L2".</summary>
        public const String StateInTerminalName = "state in";
        /// <summary>Terminal name used for the WireID "L3".</summary>
        public const String SeedTerminalName = "seed";
        /// <summary>Terminal name used for the WireID "L4".</summary>
        public const String ErrorInTerminalName = "error in";
        /// <summary>Terminal name used for the WireID "T0".</summary>
        public const String ResetTerminalName = "reset";
        /// <summary>Terminal name used for the WireID "T1".</summary>
        public const String OffsetTerminalName = "offset";
        /// <summary>Terminal name used for the WireID "R0".</summary>
        public const String GaussianWhiteNoiseTerminalName = "Gaussian white noise";
        /// <summary>Terminal name used for the WireID "R2".</summary>
        public const String StateOutTerminalName = "state out";
        /// <summary>Terminal name used for the WireID "R4".</summary>
        public const String ErrorOutTerminalName = "error out";
        /// <summary>Terminal name used for the WireID "B1".</summary>
        public const String SamplesTerminalName = "samples";

        #endregion
        #region ctor

        /// <summary>
        /// Initializes the qualified name. 
        /// </summary>
        public NoiseGeneratorGaussianArrayNode()
        {
            // Target is fixed for this class and set before Init adds terminals.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Gaussian White Noise.gvi"));
        }

        #endregion

        /// <summary>
        /// Method to parse the source xml to create the Source Model for 
        /// the Gaussian White Noise FunctionVI.
        /// </summary>
        /// <returns>Parsed Element</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static NoiseGeneratorGaussianArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets only Target. Terminals come from Init.
            NoiseGeneratorGaussianArrayNode element = new NoiseGeneratorGaussianArrayNode();
            // Init runs before the rest of the element is parsed, so parsed terminals can replace
            // the defaults.
            element.Init(elementCreateInfo);
            return element;
        } // Create

        /// <summary>
        /// Initializes the Gaussian White Noise FunctionVI.
        /// </summary>
        /// <remarks>
        /// This method is called when an instance of this class is created by the APE. The
        /// rest of the element is parsed after this method is called. See the requirements
        /// for the <see cref="XmlParserFactoryMethodAttribute"/> for this element.
        /// </remarks>
        /// <param name="elementCreateInfo">
        /// General information about where this element is being placed
        /// </param>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base initialization runs before terminals are added.
            base.Init(elementCreateInfo);

            // Inputs -------------------------------------------------------
            // 0. standard deviation (double)
            var terminalStandardDeviation = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0.0f, 5.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // L0 carries standard deviation here, where the uniform nodes use amplitude. Left-edge
            // y is 5 plus 10 times the index.
            AddComponent(terminalStandardDeviation);

            // 2. state in (GaussianRandomStateType)
            var terminalStateIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.GaussianRandomStateType, "L2", new SMPoint(0.0f, 25.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // The state terminals use the Gaussian state type rather than the uniform one, so
            // state wires from the uniform nodes have a different type.
            AddComponent(terminalStateIn);

            // 3. seed (I32)
            var terminalSeed = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(terminalSeed);

            // 4. error in (error)
            var terminalErrorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(terminalErrorIn);

            // 5. reset (Boolean)
            var terminalReset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // Top-edge x is 15 plus 10 times the index, so T0 is at 15 and T1 at 25.
            AddComponent(terminalReset);

            // 6. offset. (double)
            var terminalOffset = new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25.0f, 0.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(terminalOffset);


            // Outputs ------------------------------------------------------
            // 0. Gaussian white noise (double array)
            var terminalGaussianWhiteNoise = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50.0f, 5.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // This output sits on the right edge at y 5, level with standard deviation.
            AddComponent(terminalGaussianWhiteNoise);

            // 2. state out (GaussianRandomStateType)
            var terminalStateOut = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.GaussianRandomStateType, "R2", new SMPoint(50.0f, 25.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // Has the same Gaussian state type and InputOutput usage as state in, level with it at
            // y 25.
            AddComponent(terminalStateOut);

            // 4. error out (error)
            var terminalErrorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(terminalErrorOut);

            // 6. samples (I32)
            var terminalSamples = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25.0f, 50.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // The samples input is on the bottom edge at x 25, y 50.
            AddComponent(terminalSamples);

            // Layout runs once, after every terminal exists.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // Remove terminals that we auto-created.
            var parsedTerminal = component as NodeTerminal;
            // Components that are not terminals go straight to the base class.
            if (parsedTerminal != null)
            {
                // Removes the first default terminal with the same identifier so a loaded file
                // does not keep duplicates.
                var matchingAutocreatedTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (matchingAutocreatedTerminal != null)
                    RemoveComponent(matchingAutocreatedTerminal);
            }

            // Parsed terminals without a matching default are still added.
            base.AddParsedComponent(component);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this element and the terminal info to the compiler node. The helper is not
            // passed on.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorGaussianArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Terminal aliases for Noise Generator (Gaussian Array) that are required for use with our support for the FR
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built once on first access. Later calls share the same dictionary, including any
                // changes made to it.
                if (null == NoiseGeneratorGaussianArrayNode._terminalAliases)
                {
                    NoiseGeneratorGaussianArrayNode._terminalAliases = new Dictionary<string, string>();

                    // Keys must equal the identifiers used in Init. Here L0 maps to standard
                    // deviation.
                    NoiseGeneratorGaussianArrayNode._terminalAliases["L0"] = StandardDeviationTerminalName;
                    NoiseGeneratorGaussianArrayNode._terminalAliases["L2"] = StateInTerminalName;
                    NoiseGeneratorGaussianArrayNode._terminalAliases["L3"] = SeedTerminalName;
                    NoiseGeneratorGaussianArrayNode._terminalAliases["L4"] = ErrorInTerminalName;
                    NoiseGeneratorGaussianArrayNode._terminalAliases["T0"] = ResetTerminalName;
                    NoiseGeneratorGaussianArrayNode._terminalAliases["T1"] = OffsetTerminalName;
                    NoiseGeneratorGaussianArrayNode._terminalAliases["R0"] = GaussianWhiteNoiseTerminalName;
                    NoiseGeneratorGaussianArrayNode._terminalAliases["R2"] = StateOutTerminalName;
                    NoiseGeneratorGaussianArrayNode._terminalAliases["R4"] = ErrorOutTerminalName;
                    NoiseGeneratorGaussianArrayNode._terminalAliases["B1"] = SamplesTerminalName;
                }

                return NoiseGeneratorGaussianArrayNode._terminalAliases;
            }
        }
    }
}
