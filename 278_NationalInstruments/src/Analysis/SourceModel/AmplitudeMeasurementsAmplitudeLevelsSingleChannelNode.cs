/*
 * Models a diagram node that takes one analog waveform and has three double outputs, a
 * state-levels-settings input and error terminals. Both the default constructor and the XML
 * factory Create set Target; only Create then calls Init, which adds seven terminals at fixed
 * points and then lays out the node. AddParsedComponent lets a terminal from the saved element
 * replace the Init terminal with the same identifier. BuildDfirNode wraps the node for
 * compilation. The public name constants feed GetTerminalAliases, a static identifier-to-name map
 * built on first use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// SourceModel class for the Amplitude Measurements Amplitude Levels.Single Channel.gvi node in the
    /// Analysis palette.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Amplitude Measurements Amplitude Levels")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed partial class AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode
        : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Colon-separated function identifier; Target uses the double-colon form of the same path.
        /// </summary>
        internal static readonly String FunctionIdentifier =
            LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Amplitude and Levels 1 chan.gvi");
        /// <summary>
        /// Used both by XmlElementName and by the factory attribute, so written and parsed element
        /// names agree.
        /// </summary>
        internal const String ElementName = "AmplitudeMeasurementsAmplitudeLevelsSingleChannel";

        //Terminal names
        public const String SignalTerminalName = "signal";
        /// <summary>
        /// These constants are the alias values in GetTerminalAliases, so changing one changes the
        /// name returned for that identifier.
        /// </summary>
        public const String AmplitudeTerminalName = "amplitude";
        public const String HighStateLevelTerminalName = "high state level";
        public const String LowStateLevelTerminalName = "low state level";
        public const String StateLevelsSettingsTerminalName = "state levels settings";
        public const String ErrorInTerminalName = "error in";
        public const String ErrorOutTerminalName = "error out";

        /// <summary>
        /// Returns the ElementName of the element associated with this type.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            // Same namespace string as the factory attribute on Create.
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.instrumentvendor.example/LabVIEW.VI"); }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode()
            : base()
        {
            // Assigned here so Target is present whether or not Create and Init are used.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Amplitude and Levels 1 chan.gvi"));
        }

        /// <summary>
        /// Binds Create to this element; Create constructs the node, runs Init and returns it.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.instrumentvendor.example/LabVIEW.VI")]
        public static AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var amplitudeMeasurementsAmplitudeLevelsSingleChannelNode =
                new AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode();
            amplitudeMeasurementsAmplitudeLevelsSingleChannelNode.Init(elementCreateInfo);

            return amplitudeMeasurementsAmplitudeLevelsSingleChannelNode;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base initialization comes before the terminals are added.
            base.Init(elementCreateInfo);

            //left terminals: source-order, type, identifier, position
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Required
            });

            //right terminals: source-order, type, identifier, position
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Optional });
            // Single-channel outputs are scalar doubles at x 50, rows 5, 15 and 25.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R1", new SMPoint(50, 15)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Double, "R2", new SMPoint(50, 25)) { Usage = TerminalUsage.Optional });

            //bottom terminals: source-order, type, identifier, position
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.StateLevelsSettings, "B1", new SMPoint(25, 50)) { Usage = TerminalUsage.Optional });
            // Error terminals share row 45 on opposite edges; B1 is centered on the bottom edge at
            // x 25.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) { Usage = TerminalUsage.Optional });

            // Layout runs only after all seven terminals exist.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            // Components other than terminals pass to the base class unchanged.
            var nodeTerminal = component as NodeTerminal;
            if (nodeTerminal != null)
            {
                // For example, a parsed B1 removes the B1 added by Init, so only the parsed B1
                // stays after the base call.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == nodeTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            // Every parsed component is handed on here.
            base.AddParsedComponent(component);
        }
    }

    public sealed partial class AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode // IDfirBuilderNodeProvider
    {
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Only this node and the terminal info are used; the helper is ignored and null is
            // passed as the middle argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode(this, null, terminalInfo);
        }
    }


    public sealed partial class AmplitudeMeasurementsAmplitudeLevelsSingleChannelNode // Helper properties
    {
        /// <summary>
        /// TerminalNames/Aliases
        /// </summary>
        public static System.Collections.Generic.IDictionary<String, String> GetTerminalAliases
        {
            get
            {
                // Created lazily on the first read and reused afterwards.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<String, String>();

                    // Seven entries, keyed by the identifiers used in Init and valued by the name
                    // constants above.
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["R0"] = AmplitudeTerminalName;
                    _terminalAliases["R1"] = HighStateLevelTerminalName;
                    _terminalAliases["R2"] = LowStateLevelTerminalName;
                    _terminalAliases["B1"] = StateLevelsSettingsTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }

                return _terminalAliases;
            }
        }

        /// <summary>
        /// Null until GetTerminalAliases is first read.
        /// </summary>
        private static System.Collections.Generic.IDictionary<String, String> _terminalAliases;
    }
}
