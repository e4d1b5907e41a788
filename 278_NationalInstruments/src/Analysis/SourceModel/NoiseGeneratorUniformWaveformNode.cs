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
    /// Noise Generator (uniform waveform) function VI SourceModel Element.
    /// </summary>
    [ExportOverloadInformation("")]
    public sealed class NoiseGeneratorUniformWaveformNode :
    NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode,
        IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The XML tag name this element is saved under. It must match the parser factory attribute
        /// on Create for saved files to load back.
        /// </summary>
        internal const String ElementName = "NoiseGeneratorUniformWaveform";
        /// <summary>
        /// Uses single-colon separators, unlike the double-colon Target in the constructor.
        /// </summary>
        internal static readonly String FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Uniform White Noise Waveform.gvi");

        /// <summary>
        /// Filled on the first read of GetTerminalAliases and shared by all callers after that.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases = null;

        #region Overridden Properties

        /// <summary>
        /// The element name that should be used when writing this element to XML.
        /// </summary>
        public override XName XmlElementName
        {
            // Pairs the element name with the LabVIEW.VI namespace, the same pair registered on
            // Create.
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
        /// <summary>Terminal name used for the WireID "T0".</summary>
        public const String ResetTerminalName = "reset";
        /// <summary>Terminal name used for the WireID "T1".</summary>
        public const String OffsetTerminalName = "offset";
        /// <summary>Terminal name used for the WireID "R0".</summary>
        public const String UniformWhiteNoiseTerminalName = "uniform white noise";
        /// <summary>Terminal name used for the WireID "R2".</summary>
        public const String StateOutTerminalName = "state out";
        /// <summary>Terminal name used for the WireID "B0".</summary>
        public const String SampleRateTerminalName = "sample rate";
        /// <summary>Terminal name used for the WireID "B1".</summary>
        public const String SamplesTerminalName = "samples";
        /// <summary>Terminal name used for the WireID "L4".</summary>
        public const String ErrorInTerminalName = "error in";
        /// <summary>Terminal name used for the WireID "R4".</summary>
        public const String ErrorOutTerminalName = "error out";
        /// <summary>Terminal name used for the WireID "B2".</summary>
        public const String T0TerminalName = "t0";

        #endregion
        #region ctor

        /// <summary>
        /// Initializes the qualified name. 
        /// </summary>
        public NoiseGeneratorUniformWaveformNode()
        {
            // Target is fixed per class and set before Init adds terminals.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Uniform White Noise Waveform.gvi"));
        }

        #endregion

        /// <summary>
        /// Method to parse the source xml to create the Source Model for 
        /// the Uniform White Noise Waveform FunctionVI.
        /// </summary>
        /// <returns>Parsed Element</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static NoiseGeneratorUniformWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            // After construction only Target is set. Terminals appear in Init.
            NoiseGeneratorUniformWaveformNode element = new NoiseGeneratorUniformWaveformNode();
            // Init must run before the rest of the element is parsed, so AddParsedComponent can
            // find and replace the defaults.
            element.Init(elementCreateInfo);
            return element;
        } // Create

        /// <summary>
        /// Initializes the Uniform White Noise Waveform FunctionVI.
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
            // The base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);

            // Inputs -------------------------------------------------------
            // 0. amplitude (double)
            var terminalAmplitude = new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0.0f, 5.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // Left-edge y is 5 plus 10 times the index, so L0 is at 5, L2 at 25, L3 at 35 and L4
            // at 45.
            AddComponent(terminalAmplitude);

            // 2. state in (RandomStateType)
            var terminalStateIn = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.RandomStateType, "L2", new SMPoint(0.0f, 25.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // State in and state out (R2) both use InputOutput usage at y 25 on opposite edges.
            AddComponent(terminalStateIn);

            // 3. seed (I32)
            var terminalSeed = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0.0f, 35.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(terminalSeed);

            // 4. reset (Boolean)
            var terminalReset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // Top-edge x is 15 plus 10 times the index, so T0 is at 15 and T1 at 25.
            AddComponent(terminalReset);

            // 5. offset. (double)
            var terminalOffset = new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25.0f, 0.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(terminalOffset);

            // Outputs ------------------------------------------------------
            // 0. uniform white noise (waveform)
            var terminalUniformWhiteNoise = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50.0f, 5.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // Unlike the array node, this output is a waveform, so the bottom edge carries the
            // timing inputs, sample rate and t0.
            AddComponent(terminalUniformWhiteNoise);

            // 1. state out (RandomStateType)
            var terminalStateOut = new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.RandomStateType, "R2", new SMPoint(50.0f, 25.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(terminalStateOut);

            // 2. sample rate (Double)
            var terminalSampleRate = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15.0f, 50.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // Bottom-edge x is 15 plus 10 times the index, so B0 is at 15, B1 at 25 and B2 at 35.
            AddComponent(terminalSampleRate);

            // 3. samples (I32)
            var terminalSamples = new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25.0f, 50.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(terminalSamples);

            // 4. error in (error)
            var terminalErrorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // Added after the bottom inputs, but placed by its coordinates on the left edge at y
            // 45. Order of addition does not set position.
            AddComponent(terminalErrorIn);

            // 5. error out (error)
            var terminalErrorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(terminalErrorOut);

            // 6. t0 (Timestamp)
            var terminalT0 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35.0f, 50.0f))
            {
                Usage = TerminalUsage.Optional
            };
            // t0 takes the B2 slot, at x 35 on the bottom edge.
            AddComponent(terminalT0);

            // Layout runs once, after all twelve terminals exist.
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
                // Removes the first default terminal with the same identifier, so a loaded file
                // does not end up with two.
                var matchingAutocreatedTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (matchingAutocreatedTerminal != null)
                    RemoveComponent(matchingAutocreatedTerminal);
            }

            // Parsed terminals with no matching default are still added as they are.
            base.AddParsedComponent(component);
        }

        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Passes this element and the terminal info to the compiler node. The helper is not
            // used.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorUniformWaveformNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Terminal aliases for Noise Generator (Uniform Waveform) that are required for use with our support for the FR
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Built once on first access. The same dictionary is returned after that, so
                // changes made by callers are shared.
                if (null == NoiseGeneratorUniformWaveformNode._terminalAliases)
                {
                    NoiseGeneratorUniformWaveformNode._terminalAliases = new Dictionary<string, string>();

                    // Keys must equal the identifiers in Init. This node has twelve, including B0
                    // and B2, which the array nodes lack.
                    NoiseGeneratorUniformWaveformNode._terminalAliases["L0"] = AmplitudeTerminalName;
                    NoiseGeneratorUniformWaveformNode._terminalAliases["L2"] = StateInTerminalName;
                    NoiseGeneratorUniformWaveformNode._terminalAliases["L3"] = SeedTerminalName;
                    NoiseGeneratorUniformWaveformNode._terminalAliases["T0"] = ResetTerminalName;
                    NoiseGeneratorUniformWaveformNode._terminalAliases["T1"] = OffsetTerminalName;
                    NoiseGeneratorUniformWaveformNode._terminalAliases["R0"] = UniformWhiteNoiseTerminalName;
                    NoiseGeneratorUniformWaveformNode._terminalAliases["R2"] = StateOutTerminalName;
                    NoiseGeneratorUniformWaveformNode._terminalAliases["B0"] = SampleRateTerminalName;
                    NoiseGeneratorUniformWaveformNode._terminalAliases["B1"] = SamplesTerminalName;
                    NoiseGeneratorUniformWaveformNode._terminalAliases["L4"] = ErrorInTerminalName;
                    NoiseGeneratorUniformWaveformNode._terminalAliases["R4"] = ErrorOutTerminalName;
                    NoiseGeneratorUniformWaveformNode._terminalAliases["B2"] = T0TerminalName;
                }

                return NoiseGeneratorUniformWaveformNode._terminalAliases;
            }
        }
    }
}
