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
    /// Noise Generator (uniform array) function VI SourceModel Element.
    /// </summary>
    [ExportOverloadInformation("")]
    public sealed class NoiseGeneratorUniformArrayNode :
    NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode,
        IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The XML tag name this element is saved under. It must match the name in the parser
        /// factory attribute on Create, or saved files will not load back into this class.
        /// </summary>
        internal const String ElementName = "NoiseGeneratorUniformArray";
        /// <summary>
        /// The function identifier uses single-colon separators, while the Target set in the
        /// constructor uses double colons, so the two strings cannot be swapped for each other.
        /// </summary>
        internal static readonly String FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Uniform White Noise.gvi");

        /// <summary>
        /// Filled on the first read of GetTerminalAliases. After that, every caller gets the same
        /// instance.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases = null;

        #region Overridden Properties

        /// <summary>
        /// The element name that should be used when writing this element to XML.
        /// </summary>
        public override XName XmlElementName
        {
            // The element name together with the LabVIEW.VI namespace forms the full XML name. It
            // is the same pair that is registered on Create.
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        #endregion
        #region Terminal Names
        /// <summary>Terminal name used for the WireID "L0".</summary>
        public const String AmplitudeTerminalName = "amplitude";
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
        public const String UniformWhiteNoiseTerminalName = "uniform white noise";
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
        public NoiseGeneratorUniformArrayNode()
        {
            // Every instance targets the same function, so this is set before Init adds any
            // terminals.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Uniform White Noise.gvi"));
        }

        #endregion

        /// <summary>
        /// Method to parse the source xml to create the Source Model for 
        /// the Uniform White Noise FunctionVI.
        /// </summary>
        /// <returns>Parsed Element</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static NoiseGeneratorUniformArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor sets only Target. The terminals exist only after Init runs.
            NoiseGeneratorUniformArrayNode element = new NoiseGeneratorUniformArrayNode();
            // Init runs before the rest of the saved element is parsed, so the default terminals
            // are already present when AddParsedComponent looks for matches.
            element.Init(elementCreateInfo);
            return element;
        } // Create

        /// <summary>
        /// Initializes the Uniform White Noise FunctionVI.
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
            // The base initialization runs first so the terminals below are added to a fully
            // placed element.
            base.Init(elementCreateInfo);

            // Inputs -------------------------------------------------------
            // 0. amplitude (double)
            var terminalAmplitude = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0.0f, 5.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // The identifier's letter names the edge (L, R, T or B). On the left edge, y is 5 plus
            // 10 times the index, so L0 is at 5 and L4 is at 45.
            AddComponent(terminalAmplitude);

            // 2. state in (RandomStateType)
            var terminalStateIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.RandomStateType, "L2", new SMPoint(0.0f, 25.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // State in and state out (R2) both use InputOutput usage and share the same y of 25,
            // which keeps them level on opposite edges.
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
            // Top-edge x is 15 plus 10 times the index, so T0 is at 15 and T1 is at 25.
            AddComponent(terminalReset);

            // 7. offset. (double)
            var terminalOffset = new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25.0f, 0.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(terminalOffset);

            // Outputs ------------------------------------------------------
            // 0. uniform white noise (double array)
            var terminalUniformWhiteNoise = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50.0f, 5.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // This output sits on the right edge at x 50, level with amplitude at y 5.
            AddComponent(terminalUniformWhiteNoise);

            // 2. state out (RandomStateType)
            var terminalStateOut = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.RandomStateType, "R2", new SMPoint(50.0f, 25.0f))
            {
                Usage = TerminalUsage.Optional
            };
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
            // This input sits on the bottom edge at y 50. B1 is at x 25, following the same
            // 15-plus-10n spacing as the top edge.
            AddComponent(terminalSamples);

            // Layout runs only after every terminal has been added, so it sees the complete set.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <inheritdoc />
        protected override void AddParsedComponent(Element component)
        {
            // Remove terminals that we auto-created.
            var parsedTerminal = component as NodeTerminal;
            // Components that are not terminals are passed straight to the base class.
            if (parsedTerminal != null)
            {
                // Only the first terminal with the same identifier is removed. Without this, the
                // default and the parsed terminal would share one identifier.
                var matchingAutocreatedTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (matchingAutocreatedTerminal != null)
                    RemoveComponent(matchingAutocreatedTerminal);
            }

            // A parsed terminal with no matching default is still added, so identifiers not
            // created in Init are kept.
            base.AddParsedComponent(component);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Hands this element and the terminal info to the compiler node. The helper argument
            // is not passed on.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorUniformArrayNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Terminal aliases for Noise Generator (Uniform Array) that are required for use with our support for the FR
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built on first access only. Later calls return the same dictionary, so a change
                // made by one caller is seen by all.
                if (null == NoiseGeneratorUniformArrayNode._terminalAliases)
                {
                    NoiseGeneratorUniformArrayNode._terminalAliases = new Dictionary<string, string>();

                    // Keys must equal the identifiers used in Init, or the alias will not match a
                    // terminal.
                    NoiseGeneratorUniformArrayNode._terminalAliases["L0"] = AmplitudeTerminalName;
                    NoiseGeneratorUniformArrayNode._terminalAliases["L2"] = StateInTerminalName;
                    NoiseGeneratorUniformArrayNode._terminalAliases["L3"] = SeedTerminalName;
                    NoiseGeneratorUniformArrayNode._terminalAliases["L4"] = ErrorInTerminalName;
                    NoiseGeneratorUniformArrayNode._terminalAliases["T0"] = ResetTerminalName;
                    NoiseGeneratorUniformArrayNode._terminalAliases["T1"] = OffsetTerminalName;
                    NoiseGeneratorUniformArrayNode._terminalAliases["R0"] = UniformWhiteNoiseTerminalName;
                    NoiseGeneratorUniformArrayNode._terminalAliases["R2"] = StateOutTerminalName;
                    NoiseGeneratorUniformArrayNode._terminalAliases["R4"] = ErrorOutTerminalName;
                    NoiseGeneratorUniformArrayNode._terminalAliases["B1"] = SamplesTerminalName;
                }

                return NoiseGeneratorUniformArrayNode._terminalAliases;
            }
        }
    }
}
