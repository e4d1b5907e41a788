using NationalInstruments.Core;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

namespace NationalInstruments.Analysis.SourceModel
{

    /// <summary>
    ///Noise Generator (Inverse f Waveform)
    ///</summary>
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")] // AUTO-GENERATED -- DO NOT MODIFY
    [ExportOverloadInformation("")] // AUTO-GENERATED -- DO NOT MODIFY
    public sealed class NoiseGeneratorInverseFWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This element name and the namespace in XmlElementName must stay equal to the ones on the
        /// Create factory attribute. Saved files are matched to this class by that name and
        /// namespace pair.
        /// </summary>
        internal const string ElementName = "NoiseGeneratorInverseFWaveform"; // AUTO-GENERATED -- DO NOT MODIFY

        /// <summary>
        /// This is built on the first read of GetTerminalAliases and then reused. Every caller gets
        /// the same dictionary instance.
        /// </summary>
        static IDictionary<string, string> _terminalAliases; // AUTO-GENERATED -- DO NOT MODIFY

        // AUTO-GENERATED -- DO NOT MODIFY
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Inverse f Noise Waveform.gvi");

        /// <summary>
        /// Construct a new instance of <see cref="NoiseGeneratorInverseFWaveformNode" />
        /// </summary>
        public NoiseGeneratorInverseFWaveformNode()
        {
            // The compile target uses "::" separators, while FunctionIdentifier names the same
            // function with single colons. Keep the two strings describing the same function when
            // either one changes.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Inverse f Noise Waveform.gvi"));
        }

        /// <inheritdoc />
        /// AUTO-GENERATED -- DO NOT MODIFY
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <summary>
        /// Factory method to create a new instance of <see cref="NoiseGeneratorInverseFWaveformNode" />.
        /// This a required static (shared) creation mechanism for creating elements.
        /// </summary>
        /// <param name="elementCreateInfo">Element Create Info that contains the parameters for the new element</param>
        /// <returns>A new instance of <see cref="NoiseGeneratorInverseFWaveformNode" /></returns>
        // AUTO-GENERATED -- DO NOT MODIFY
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static NoiseGeneratorInverseFWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            var retValue = new NoiseGeneratorInverseFWaveformNode();
            retValue.Init(elementCreateInfo);
            return retValue;
        }
        /// <summary>
        /// Method will be used to initialize the element returned from <see cref="Create(IElementCreateInfo)" />.
        /// This method will be called by <see cref="Create(IElementCreateInfo)" />.
        /// </summary>
        /// <param name="elementCreateInfo">Element Create Info that contains the parameters for the new element</param>
        // AUTO-GENERATED -- DO NOT MODIFY
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The base initialization runs before any terminal is added, so the terminals attach
            // to an element that is already set up.
            base.Init(elementCreateInfo);
            // Left terminals L0 to L4 sit at x=0 with y = 5 + 10 × index, which gives y values of
            // 5, 15, 25, 35 and 45.
            this.AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "L0", new SMPoint(0f, 5f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""noise density"" // AUTO-GENERATED -- DO NOT MODIFY
            this.AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, 15f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""exponent"" // AUTO-GENERATED -- DO NOT MODIFY
            // This input uses an analysis-specific type from TypedefsForAnalysisNodes rather than
            // a PFTypes primitive.
            this.AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.InverseFFilterSpecifications, "L2", new SMPoint(0f, 25f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""filter specifications"" // AUTO-GENERATED -- DO NOT MODIFY
            // Seed is Int32 on this node, while the Richtmeyer nodes use Double for the same L3
            // slot and name. Code that handles seed across these nodes cannot assume one type.
            this.AddComponent(new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, 35f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""seed"" // AUTO-GENERATED -- DO NOT MODIFY
            this.AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""reset"" // AUTO-GENERATED -- DO NOT MODIFY
            // This is the first terminal marked Optional instead of Overload. Reference frequency
            // and the three outputs R1 to R3 carry that usage.
            this.AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "T1", new SMPoint(25f, 0f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""reference frequency"" // AUTO-GENERATED -- DO NOT MODIFY
            // Right terminals R0 to R4 sit at x=50 with y = 5 + 10 × index, so R4 (error out)
            // lines up with L4 (error in) at y=45.
            this.AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50f, 5f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""inverse f noise"" // AUTO-GENERATED -- DO NOT MODIFY
            // Magnitude error and filter information are outputs with analysis-specific types from
            // TypedefsForAnalysisNodes.
            this.AddComponent(new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.InverseFMagnitudeError, "R1", new SMPoint(50f, 15f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""magnitude error"" // AUTO-GENERATED -- DO NOT MODIFY
            this.AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50f, 25f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""expected rms"" // AUTO-GENERATED -- DO NOT MODIFY
            this.AddComponent(new NodeTerminal(Direction.Output, TypedefsForAnalysisNodes.InverseFFilterInformation, "R3", new SMPoint(50f, 35f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""filter information"" // AUTO-GENERATED -- DO NOT MODIFY
            // Bottom terminals sit at y=50 with x = 15 + 10 × index, so B0 is at x=15 and B1 at
            // x=25.
            this.AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15f, 50f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""sample rate"" // AUTO-GENERATED -- DO NOT MODIFY
            this.AddComponent(new NodeTerminal(Direction.Input, PFTypes.Int32, "B1", new SMPoint(25f, 50f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""samples"" // AUTO-GENERATED -- DO NOT MODIFY
            this.AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, 45f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""error in"" // AUTO-GENERATED -- DO NOT MODIFY
            this.AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, 45f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""error out"" // AUTO-GENERATED -- DO NOT MODIFY
            // t0 is added last, but its position comes from the B2 identifier, at x=35. The order
            // of the adds does not decide where a terminal appears.
            this.AddComponent(new NodeTerminal(Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35f, 50f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""t0"" // AUTO-GENERATED -- DO NOT MODIFY
            // Layout runs only after all fifteen terminals exist, so it sees the complete
            // signature.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        // Remove the dynamically added unnamed terminal if there is a terminal in the file that matches it's index
        /// <inheritdoc/>
        // AUTO-GENERATED -- DO NOT MODIFY
        protected override void AddParsedComponent(Element component)
        {
            // Init has already added a default terminal for every identifier. A saved terminal
            // with the same identifier replaces that default instead of sitting beside it, so each
            // identifier keeps exactly one terminal after loading.
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                Terminal unnamedTerminalToRemove =
                    Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);

                if (unnamedTerminalToRemove != null)
                {
                    this.RemoveComponent(unnamedTerminalToRemove);
                }
            }
            // The parsed component is always passed on to the base class, whether it is a terminal
            // or not.
            base.AddParsedComponent(component);
        }

        public Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // This builds the compiler-side 1/f noise node from this element and the current
            // terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorInverseFWaveformNode(this, null, terminalInfo);
        }

        // AUTO-GENERATED -- DO NOT MODIFY
        static public IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // There is one entry for each of the fifteen identifiers added in Init. The
                    // keys must match them exactly, or that terminal has no readable name.
                    _terminalAliases["L0"] = NoiseDensityTerminalName;
                    _terminalAliases["L1"] = ExponentTerminalName;
                    _terminalAliases["L2"] = FilterSpecificationsTerminalName;
                    _terminalAliases["L3"] = SeedTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["T1"] = ReferenceFrequencyTerminalName;
                    _terminalAliases["R0"] = InverseFNoiseTerminalName;
                    _terminalAliases["R1"] = MagnitudeErrorTerminalName;
                    _terminalAliases["R2"] = ExpectedRmsTerminalName;
                    _terminalAliases["R3"] = FilterInformationTerminalName;
                    _terminalAliases["B0"] = SampleRateTerminalName;
                    _terminalAliases["B1"] = SamplesTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B2"] = T0TerminalName;
                }
                return _terminalAliases;
            }
        }

        #region AdditionalFiles

        #endregion

        #region TerminalNames

        /// <summary>
        /// The name of the named constant or control or indicator representing noise density.
        /// </summary>
        public const string NoiseDensityTerminalName = "noise density";

        /// <summary>
        /// The name of the named constant or control or indicator representing exponent.
        /// </summary>
        public const string ExponentTerminalName = "exponent";

        /// <summary>
        /// The name of the named constant or control or indicator representing filter specifications.
        /// </summary>
        public const string FilterSpecificationsTerminalName = "filter specifications";

        /// <summary>
        /// The name of the named constant or control or indicator representing seed.
        /// </summary>
        public const string SeedTerminalName = "seed";

        /// <summary>
        /// The name of the named constant or control or indicator representing reset.
        /// </summary>
        public const string ResetTerminalName = "reset";

        /// <summary>
        /// The name of the named constant or control or indicator representing reference frequency.
        /// </summary>
        public const string ReferenceFrequencyTerminalName = "reference frequency";

        /// <summary>
        /// The name of the named constant or control or indicator representing inverse f noise.
        /// </summary>
        public const string InverseFNoiseTerminalName = "inverse f noise";

        /// <summary>
        /// The name of the named constant or control or indicator representing magnitude error.
        /// </summary>
        public const string MagnitudeErrorTerminalName = "magnitude error";

        /// <summary>
        /// The name of the named constant or control or indicator representing expected rms.
        /// </summary>
        public const string ExpectedRmsTerminalName = "expected rms";

        /// <summary>
        /// The name of the named constant or control or indicator representing filter information.
        /// </summary>
        public const string FilterInformationTerminalName = "filter information";

        /// <summary>
        /// The name of the named constant or control or indicator representing sample rate.
        /// </summary>
        public const string SampleRateTerminalName = "sample rate";

        /// <summary>
        /// The name of the named constant or control or indicator representing samples.
        /// </summary>
        public const string SamplesTerminalName = "samples";

        /// <summary>
        /// The name of the named constant or control or indicator representing error in.
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// The name of the named constant or control or indicator representing error out.
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>
        /// The name of the named constant or control or indicator representing t0.
        /// </summary>
        public const string T0TerminalName = "t0";

        #endregion

    }
}
