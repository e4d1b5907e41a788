/*
 * Defines the diagram node for continuous resampling of several analog waveforms at once: the
 * signal input and resampled output are one-dimensional arrays of double waveforms, and the t0
 * outputs and warning are arrays. The constructor sets the call target. Create, the XML parser
 * factory for ElementName, runs Init to add twelve terminals and lay them out. When a saved node
 * is read, AddParsedComponent replaces each default terminal with the parsed one of the same
 * identifier. GetTerminalAliases lazily builds a static identifier-to-name map, and BuildDfirNode
 * passes compilation to the same-named class in the compilation namespace.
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
    [ExportOverloadInformation("")]
    public sealed class ResampleConstantToConstantContinuousMultipleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Shared by XmlElementName and the parser factory attribute, so renaming it changes the
        /// written element and the factory registration together, and files saved under the old
        /// name would no longer reach Create.
        /// </summary>
        internal const string ElementName = "ResampleConstantToConstantContinuousMultipleChannel";

        // <inheritdoc/>
        public ResampleConstantToConstantContinuousMultipleChannelNode()
        {
            // Assigned in the constructor so it is present before Init runs; parsed from text with
            // double-colon separators.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Resampling::Resample N Waveforms (continuous).gvi"));
        }

        /// <suppdoc/>
        public override XName XmlElementName => XName.Get(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Uses single colons, unlike the Target text, so the two strings do not match each other.
        /// </summary>
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Resampling:Resample N Waveforms (continuous).gvi");

        /// <suppdoc/>
        [XmlParserFactoryMethod(ElementName, NationalInstruments.VI.SourceModel.VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static ResampleConstantToConstantContinuousMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Only this path calls Init; a node made with the constructor alone has no terminals.
            var instance = new ResampleConstantToConstantContinuousMultipleChannelNode();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <suppdoc/>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization runs before any terminal is added.
            base.Init(elementCreateInfo);

            // Required signal input; every other terminal is Optional. Left inputs L0 to L4 sit at
            // x 0 stepping 10 from y 5, right outputs at x 50 at matching heights, T0 on the top
            // edge and B0 and B2 on the bottom edge.
            var signal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0.0f, 5.0f))
            {
                Usage = TerminalUsage.Required
            };
            AddComponent(signal);

            var resampledDT = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.0f, 15.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(resampledDT);

            // L2 here is a Timestamp start time rather than the delay input of the 2D variant,
            // though it keeps the same identifier and position.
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

            var resampledSignal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveformArray1D, "R0", new SMPoint(50.0f, 5.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(resampledSignal);

            // Timestamp arrays of rank 1, one entry per channel, in contrast to the scalar
            // Timestamp taken on L2.
            var usedT0 = new NodeTerminal(Direction.Output, PFTypes.Timestamp.MakeArray(1), "R1", new SMPoint(50.0f, 15.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(usedT0);

            var nextT0 = new NodeTerminal(Direction.Output, PFTypes.Timestamp.MakeArray(1), "R2", new SMPoint(50.0f, 25.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(nextT0);

            // Bottom edge at x 15; this node has no B1 anti-aliasing input.
            var FIRFilterSpecifications = new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.ResampleFilterSpecifications, "B0", new SMPoint(15.0f, 50.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(FIRFilterSpecifications);

            // L4 and R4 share y 45, so error in faces error out across the node.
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

            // Boolean array with one entry per channel, at x 35 on the bottom edge.
            var t0AdjustedWarning = new NodeTerminal(Direction.Output, PFTypes.BooleanArray1D, "B2", new SMPoint(35.0f, 50.0f))
            {
                Usage = TerminalUsage.Optional
            };
            AddComponent(t0AdjustedWarning);

            // Runs once all twelve terminals exist, so the layout covers the full set.
            LayoutMethodCall();
        }

        /// <summary>
        /// Adds a <see cref="NodeTerminal"/> to this node.
        /// </summary>
        /// <param name="component">Element to add to the node.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Init already created a terminal for each identifier, so a parsed terminal first
            // evicts the default with the same identifier; for example a parsed R1 replaces the
            // Init-made R1 so only one remains. Other components pass directly to the base.
            if (component is NodeTerminal parsedTerminal)
            {
                // At most one match is removed, which is enough because Init creates each
                // identifier once.
                var terminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (terminal != null)
                {
                    RemoveComponent(terminal);
                }
            }
            base.AddParsedComponent(component);
        }

        /// <summary>
        /// Static and shared by all instances; stays null until GetTerminalAliases is first read.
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
                // Built on the first read only; each later read returns the same mutable
                // dictionary, so caller edits persist for everyone.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Twelve entries, one per identifier from Init; for example "B2" maps to "t0
                    // adjusted warning?".
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "resampled dt";
                    _terminalAliases["L2"] = "resampled t0";
                    _terminalAliases["L3"] = "interpolation mode";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "resampled signal";
                    _terminalAliases["R1"] = "used t0";
                    _terminalAliases["R2"] = "next t0";
                    _terminalAliases["B0"] = "FIR filter specifications";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B2"] = "t0 adjusted warning?";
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
            // The global:: prefix picks the compilation-namespace class; the short name would bind
            // to this source-model class.
            return new global::NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ResampleConstantToConstantContinuousMultipleChannelNode(this, null, terminalInfo);
        }
    }
}
