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
    ///Noise Generator (Richtmeyer Waveform)
    ///</summary>
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")] // AUTO-GENERATED -- DO NOT MODIFY
    [ExportOverloadInformation("")] // AUTO-GENERATED -- DO NOT MODIFY
    public sealed class NoiseGeneratorRichtmeyerWaveformNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// This element name and the namespace in XmlElementName must stay equal to the ones on the
        /// Create factory attribute. Saved files are matched to this class by that name and
        /// namespace pair.
        /// </summary>
        internal const string ElementName = "NoiseGeneratorRichtmeyerWaveform"; // AUTO-GENERATED -- DO NOT MODIFY

        /// <summary>
        /// This is built on the first read of GetTerminalAliases and then reused. Every caller gets
        /// the same dictionary instance.
        /// </summary>
        static IDictionary<string, string> _terminalAliases; // AUTO-GENERATED -- DO NOT MODIFY

        // AUTO-GENERATED -- DO NOT MODIFY
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Generation:Richtmeyer Sequence (Wfm).gvi");

        /// <summary>
        /// Construct a new instance of <see cref="NoiseGeneratorRichtmeyerWaveformNode" />
        /// </summary>
        public NoiseGeneratorRichtmeyerWaveformNode()
        {
            // The compile target uses "::" separators, while FunctionIdentifier names the same
            // function with single colons. Keep the two strings describing the same function when
            // either one changes.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Generation::Richtmeyer Sequence (Wfm).gvi"));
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
        /// Factory method to create a new instance of <see cref="NoiseGeneratorRichtmeyerWaveformNode" />.
        /// This a required static (shared) creation mechanism for creating elements.
        /// </summary>
        /// <param name="elementCreateInfo">Element Create Info that contains the parameters for the new element</param>
        /// <returns>A new instance of <see cref="NoiseGeneratorRichtmeyerWaveformNode" /></returns>
        // AUTO-GENERATED -- DO NOT MODIFY
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static NoiseGeneratorRichtmeyerWaveformNode Create(IElementCreateInfo elementCreateInfo)
        {
            var retValue = new NoiseGeneratorRichtmeyerWaveformNode();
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
            // The identifier encodes side and index. L is the left edge at x=0 with y = 5 + 10 ×
            // index, so L3 is at y=35. Seed is typed Double here, as in the scalar node.
            this.AddComponent(new NodeTerminal(Direction.Input, PFTypes.Double, "L3", new SMPoint(0f, 35f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""seed"" // AUTO-GENERATED -- DO NOT MODIFY
            this.AddComponent(new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""reset"" // AUTO-GENERATED -- DO NOT MODIFY
            // The output keeps the R0 identifier and position of the scalar node, but it carries a
            // double analog waveform instead of a single Double.
            this.AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50f, 5f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""Richtmeyer pattern"" // AUTO-GENERATED -- DO NOT MODIFY
            // B terminals sit on the bottom edge at y=50, with x = 15 + 10 × index. That puts B0
            // at x=15, B1 at x=25 and B2 at x=35.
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
            // t0 is added after error out, yet its position comes from its B2 identifier. The
            // order of the adds does not decide where a terminal appears.
            this.AddComponent(new NodeTerminal(Direction.Input, PFTypes.Timestamp, "B2", new SMPoint(35f, 50f))
            {
                Usage = TerminalUsage.Optional
            }); // terminal ""t0"" // AUTO-GENERATED -- DO NOT MODIFY
            // Layout runs only after every terminal has been added, so it sees the complete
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
            // This builds the compiler-side waveform node from this element and the current
            // terminal info.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.NoiseGeneratorRichtmeyerWaveformNode(this, null, terminalInfo);
        }

        // AUTO-GENERATED -- DO NOT MODIFY
        static public IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // The keys must match the eight identifiers given in Init exactly. A terminal
                    // added without an entry here has no readable name.
                    _terminalAliases["L3"] = SeedTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = RichtmeyerPatternTerminalName;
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
        /// The name of the named constant or control or indicator representing seed.
        /// </summary>
        public const string SeedTerminalName = "seed";

        /// <summary>
        /// The name of the named constant or control or indicator representing reset.
        /// </summary>
        public const string ResetTerminalName = "reset";

        /// <summary>
        /// The name of the named constant or control or indicator representing Richtmeyer pattern.
        /// </summary>
        public const string RichtmeyerPatternTerminalName = "Richtmeyer pattern";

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
