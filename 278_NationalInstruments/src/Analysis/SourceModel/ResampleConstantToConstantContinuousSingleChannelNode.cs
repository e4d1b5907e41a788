/*
 * Defines the diagram node for continuous resampling of a single analog waveform: the signal input
 * and resampled output are double waveforms, and the t0 outputs and warning are scalars. The
 * constructor sets the call target. Create, the XML parser factory for ElementName, runs Init to
 * add twelve terminals and lay them out. On load, AddParsedComponent replaces each default
 * terminal with the parsed terminal of the same identifier. Display names are public constants
 * that GetTerminalAliases maps from identifiers in one lazily built static dictionary, and
 * BuildDfirNode hands compilation to the same-named class in the compilation namespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Analysis.SourceModel
{

    // <summary>
    // A node on which a call to the NI::Analysis::Resampling::Resample Waveform (continuous).gvi is placed.
    // </summary>
    [ExportOverloadInformation("")]
    public sealed class ResampleConstantToConstantContinuousSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Used by both XmlElementName and the factory attribute on Create, so one change renames
        /// the written element and the registration together; saved files using the old name would
        /// no longer reach Create.
        /// </summary>
        internal const string ElementName = "ResampleConstantToConstantContinuousSingleChannel";

        // <inheritdoc/>
        public ResampleConstantToConstantContinuousSingleChannelNode()
        {
            // Set in the constructor, ahead of Init, from text with double-colon separators.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Resampling::Resample Waveform (continuous).gvi"));
        }

        /// <suppdoc/>
        public override XName XmlElementName => XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Single-colon text, so it differs from the string parsed into Target and the two cannot
        /// stand in for each other.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Resampling:Resample Waveform (continuous).gvi");

        /// <suppdoc/>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ResampleConstantToConstantContinuousSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init, and so the default terminals, comes only through this factory; the constructor
            // adds none.
            var instance = new ResampleConstantToConstantContinuousSingleChannelNode();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <suppdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);

            // Only the signal is Required. Left inputs L0 to L4 lie at x 0 from y 5 in steps of
            // 10, outputs at x 50 at matching heights, T0 at y 0, and B0 and B2 at y 50.
            var signal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0.0f, 5.0f))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(signal);

            var resampledDT = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(resampledDT);

            // A scalar Timestamp start time on L2, matching the single waveform on L0.
            var resampledT0 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "L2", new SMPoint(0.0f, 25.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(resampledT0);

            var interpolationMode = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleInterpolationMode, "L3", new SMPoint(0.0f, 35.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(interpolationMode);

            var reset = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0f, 0.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(reset);

            var resampledSignal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50.0f, 5.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(resampledSignal);

            // Used t0 and next t0 are single Timestamps, one value for the one channel.
            var usedT0 = new NodeTerminal(Direction.Output, PFTypes.Timestamp, "R1", new SMPoint(50.0f, 15.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(usedT0);

            var nextT0 = new NodeTerminal(Direction.Output, PFTypes.Timestamp, "R2", new SMPoint(50.0f, 25.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(nextT0);

            // Bottom edge at x 15; B1 is not used here and B2 sits at x 35.
            var FIRFilterSpecifications = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint(15.0f, 50.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(FIRFilterSpecifications);

            // L4 and R4 share y 45, so error in faces error out.
            var errorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(errorIn);

            var errorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0f, 45.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(errorOut);

            // One Boolean for the single channel.
            var t0AdjustedWarning = new NodeTerminal(Direction.Output, PFTypes.Boolean, "B2", new SMPoint(35.0f, 50.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(t0AdjustedWarning);

            // Runs after all twelve terminals have been added, so the layout covers the full set.
            LayoutMethodCall();
        }

        /// <summary>
        /// Adds a <see cref="NodeTerminal"/> to this node.
        /// </summary>
        /// <param name="component">Element to add to the node.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Init already added a default terminal for every identifier, so without this a parsed
            // terminal would make a duplicate. Example: a parsed L3 removes the Init-made L3 and
            // the base then adds the parsed one. Non-terminals, and terminals with identifiers not
            // yet present, pass straight through.
            if (component is NodeTerminal parsedTerminal)
            {
                // Removes at most the first match, which is enough because each identifier is
                // created once in Init.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// GetTerminalAliases reads these constants, so editing one also renames that terminal's
        /// alias.
        /// </summary>
        public const string SignalTerminalName = "signal";
        public const string ResampledDtTerminalName = "resampled dt";
        public const string ResampledT0TerminalName = "resampled t0";
        public const string InterpolationModeTerminalName = "interpolation mode";
        public const string ResetTerminalName = "reset";
        public const string ResampledSignalTerminalName = "resampled signal";
        public const string UsedT0TerminalName = "used t0";
        public const string NextT0TerminalName = "next t0";
        public const string FIRFilterSpecificationsTerminalName = "FIR filter specifications";
        public const string ErrorInTerminalName = "error in";
        public const string ErrorOutTerminalName = "error out";
        public const string T0AdjustedWarningTerminalName = "t0 adjusted warning?";

        /// <summary>
        /// Static, one map shared by all instances; null until the first read of
        /// GetTerminalAliases.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        /// <summary>
        /// Get the terminals for this node with their alias information 
        /// </summary>
        // Define a list of short names/whitespace aliases, which is used by the AliasComparer class and by the map from Terminals to their alias.
        static public IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // Filled only on the first read; later reads get the same mutable dictionary, so
                // caller edits are seen by every later caller.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Maps each Init identifier to its constant; for example "R2" gives
                    // NextT0TerminalName, "next t0".
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = ResampledDtTerminalName;
                    _terminalAliases["L2"] = ResampledT0TerminalName;
                    _terminalAliases["L3"] = InterpolationModeTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = ResampledSignalTerminalName;
                    _terminalAliases["R1"] = UsedT0TerminalName;
                    _terminalAliases["R2"] = NextT0TerminalName;
                    _terminalAliases["B0"] = FIRFilterSpecificationsTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                    _terminalAliases["B2"] = T0AdjustedWarningTerminalName;
                }
                return _terminalAliases;
            }
        }

        /// <summary>
        /// Creates the Dfir node corresponding to this source node.
        /// </summary>
        /// <param name="terminalInfo">PluginNodeTerminalInfo instance corresponding to the node terminals.</param>
        /// <param name="helper">This instance provides utilities to build Dfir nodes out of source nodes.</param>
        /// <returns>Dfir node corresponding to this source node.</returns>
        public global::NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The global:: prefix selects the compilation-namespace class; unqualified, the name
            // would bind to this source-model class.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantContinuousSingleChannelNode(this, null, terminalInfo);
        }
    }
}
