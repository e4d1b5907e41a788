/*
 * Defines the source-model node for the waveform overload of the constant-to-constant resample
 * function. Its signal input and resampled output use SolvaNia.ComplexDoubleAnalogWaveform, and
 * its L2 input takes a Timestamp. Create constructs the node and then calls Init. Init adds ten
 * terminals, all marked Optional, and then lays them out. AddParsedComponent lets a parsed
 * terminal replace the default terminal with the same identifier. BuildDfirNode hands the node to
 * its compilation-side class. GetTerminalAliases lazily builds a shared map from identifiers to
 * the public alias constants declared below.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using System;
using System.Linq;
using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.Dfir;
using NationalInstruments.Restricted.Analysis.SourceModel;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{
    #region ResampleConstantToConstantContinuousSingleChannelCDBNode

    /// <summary>
    /// Resample (constant to constant) (Wfm CDB).vi
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Resample Constant to Constant Continuous"), PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class ResampleConstantToConstantContinuousSingleChannelCDBNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Element name unique to this overload. XmlElementName and the factory attribute on Create
        /// both pair it with the same namespace.
        /// </summary>
        internal const string ElementName = "ResampleConstantToConstantContinuousSingleChannelCDB";
        /// <summary>
        /// Colon-separated identifier for the waveform function. The constructor parses the
        /// double-colon form of this path.
        /// </summary>
        internal static readonly string FunctionIdentifier = "NI:Analysis:Resampling:Resample (constant to constant) (Wfm CDB).gvi".NotLocalized();
        /// <summary>
        /// Static, so every node of this class shares one alias map once it is built.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;

        /// <summary>Const field for terminal alias.</summary>
        public const string SignalTerminalName = "signal";

        /// <summary>Const field for terminal alias.</summary>
        public const string ResampledDtTerminalName = "resampled dt";

        /// <summary>Const field for terminal alias.</summary>
        public const string ResampledT0TerminalName = "resampled t0";

        /// <summary>Const field for terminal alias.</summary>
        public const string InterpolationModeTerminalName = "interpolation mode";

        /// <summary>Const field for terminal alias.</summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>Const field for terminal alias.</summary>
        public const string ResetTerminalName = "reset";

        /// <summary>Const field for terminal alias.</summary>
        public const string ResampledSignalTerminalName = "resampled signal";

        /// <summary>Const field for terminal alias.</summary>
        public const string ErrorOutTerminalName = "error out";

        /// <summary>Const field for terminal alias.</summary>
        public const string FIRFilterSpecificationsTerminalName = "FIR filter specifications";

        /// <summary>Const field for terminal alias.</summary>
        public const string AntiAliasingTerminalName = "anti-aliasing";

        /// <summary>
        /// Creates a new instance of Resample (constant to constant) (Wfm CDB).vi
        /// </summary>
        public ResampleConstantToConstantContinuousSingleChannelCDBNode()
        {
            // Assigned in the constructor, so Target is set before Create calls Init.
            Target = QualifiedName.Parse("NI::Analysis::Resampling::Resample (constant to constant) (Wfm CDB).gvi".NotLocalized());
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                // Same name and namespace pair as the XmlParserFactoryMethod attribute on Create.
                return XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
            }
        }

        /// <summary>
        /// Creates new Resample (constant to constant) (Wfm CDB).vi node.
        /// </summary>
        /// <param name="elementCreateInfo">Element create info</param>
        /// <returns>ResampleConstantToConstantContinuous node</returns>
        [XmlParserFactoryMethod(ResampleConstantToConstantContinuousSingleChannelCDBNode.ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ResampleConstantToConstantContinuousSingleChannelCDBNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs right after construction. Without it the node would have no terminals.
            var result = new ResampleConstantToConstantContinuousSingleChannelCDBNode();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization precedes every terminal addition below.
            base.Init(elementCreateInfo);
            // L0 takes SolvaNia.ComplexDoubleAnalogWaveform instead of an array. The left column
            // keeps the y = 5 + 10 × index rows, from L0 at 5 to L4 at 45.
            var terminal = new NodeTerminal(Direction.Input, SolvaNia.ComplexDoubleAnalogWaveform, "L0", new SMPoint((float)0.0, (float)5.0));
            terminal.Usage = TerminalUsage.Optional;
            AddComponent(terminal);
            var terminal1 = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint((float)0.0, (float)15.0));
            terminal1.Usage = TerminalUsage.Optional;
            AddComponent(terminal1);
            // Unlike the array overloads, where L2 is a Double aliased "delay", here L2 is a
            // Timestamp aliased "resampled t0".
            var terminal2 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "L2", new SMPoint((float)0.0, (float)25.0));
            terminal2.Usage = TerminalUsage.Optional;
            AddComponent(terminal2);
            var terminal3 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleInterpolationMode, "L3", new SMPoint((float)0.0, (float)35.0));
            terminal3.Usage = TerminalUsage.Optional;
            AddComponent(terminal3);
            var terminal4 = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint((float)0.0, (float)45.0));
            terminal4.Usage = TerminalUsage.Optional;
            AddComponent(terminal4);
            // T0 (reset) is the lone top terminal, at x 15.
            var terminal5 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint((float)15.0, (float)0.0));
            terminal5.Usage = TerminalUsage.Optional;
            AddComponent(terminal5);
            // R0 carries the same waveform type as L0, at x 50, y 5. This overload has no R1
            // output, so R0 and R4 are the only outputs.
            var terminal6 = new NodeTerminal(Direction.Output, SolvaNia.ComplexDoubleAnalogWaveform, "R0", new SMPoint((float)50.0, (float)5.0));
            terminal6.Usage = TerminalUsage.Optional;
            AddComponent(terminal6);
            // The variable is named terminal7, but the identifier is "R4". It sits at y 45 beside
            // L4, because identifiers follow rows rather than variable order.
            var terminal7 = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint((float)50.0, (float)45.0));
            terminal7.Usage = TerminalUsage.Optional;
            AddComponent(terminal7);
            // Bottom inputs at y 50: B0 at x 15 and B1 at x 25.
            var terminal8 = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint((float)15.0, (float)50.0));
            terminal8.Usage = TerminalUsage.Optional;
            AddComponent(terminal8);
            var terminal9 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "B1", new SMPoint((float)25.0, (float)50.0));
            terminal9.Usage = TerminalUsage.Optional;
            AddComponent(terminal9);
            // Layout is requested once all ten terminals have been added.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// Adds component during a parse
        /// </summary>
        /// <param name="component">parsed component</param>
        protected override void AddParsedComponent(Element component)
        {
            // A null result means the component is not a terminal, and it goes straight to the
            // base class.
            var parsedTerminal = component as global::NationalInstruments.SourceModel.NodeTerminal;
            if (parsedTerminal != null)
            {
                // Finds the default terminal that Init created with the same identifier, or null
                // if there is none.
                var existingTerminal = Terminals.FirstOrDefault(t => { return t.TerminalIdentifier == parsedTerminal.TerminalIdentifier; });
                if (existingTerminal != null)
                {
                    // Dropping the default first keeps each identifier unique on the node once the
                    // parsed terminal is added.
                    RemoveComponent(existingTerminal);
                }
            }

            // Runs for every parsed component, after any replacement.
            base.AddParsedComponent(component);
        }

        /// <inheritdoc/>
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates the compilation-side class of the same name from this node and terminalInfo,
            // with null as the middle argument.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantContinuousSingleChannelCDBNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Gets the terminal name aliases to be used for terminal localization.
        /// </summary>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled only on the first call and returned as-is afterwards.
                if (_terminalAliases == null)
                {
                    // Ten entries, matching the ten identifiers in Init. No "R1" key exists
                    // because this overload has no R1 terminal.
                    _terminalAliases = new Dictionary<string, string>();
                    // Values come from the public constants, so the map and those constants cannot
                    // drift apart. For example, "L2" maps to ResampledT0TerminalName.
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = ResampledDtTerminalName;
                    _terminalAliases["L2"] = ResampledT0TerminalName;
                    _terminalAliases["L3"] = InterpolationModeTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = ResampledSignalTerminalName;
                    // "R4" maps to "error out". There is no t0 output entry here, unlike the array
                    // overloads.
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B0"] = FIRFilterSpecificationsTerminalName;
                    _terminalAliases["B1"] = AntiAliasingTerminalName;
                }

                // Every caller receives the same shared dictionary instance.
                return _terminalAliases;
            }
        }
    }
    #endregion
}
