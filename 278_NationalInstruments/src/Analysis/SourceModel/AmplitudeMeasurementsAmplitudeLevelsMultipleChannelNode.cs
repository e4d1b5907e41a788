/*
 * Models a diagram node that reads a one-dimensional array of analog waveforms and has three
 * double-array outputs plus a state-levels-settings input. Both the default constructor and the
 * XML factory Create set Target; only Create then calls Init, which adds seven terminals at fixed
 * points and lays out the node. When the node is parsed, AddParsedComponent swaps out any terminal
 * Init created that has the same identifier as a parsed one. BuildDfirNode passes the node on for
 * compilation, and GetTerminalAliases gives a lazily built static map from identifier to readable
 * name.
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
    /// SourceModel class for the Amplitude Measurements Amplitude Levels.Multiple Channel.gvi node in the
    /// Analysis palette.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Amplitude Measurements Amplitude Levels")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed partial class AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode
        : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Colon-separated function identifier; the constructor builds Target from the double-colon
        /// form of the same path.
        /// </summary>
        internal static readonly String FunctionIdentifier =
            LocalizationHelpers.NotLocalized("NI:Analysis:Measurement:Amplitude and Levels N chan.gvi");
        /// <summary>
        /// Shared by XmlElementName and the factory attribute, so the two always name the same
        /// element.
        /// </summary>
        internal const String ElementName = "AmplitudeMeasurementsAmplitudeLevelsMultipleChannel";

        /// <summary>
        /// Returns the ElementName of the element associated with this type.
        /// </summary>
        public override System.Xml.Linq.XName XmlElementName
        {
            get { return System.Xml.Linq.XName.Get(ElementName, "http://www.instrumentvendor.example/LabVIEW.VI"); }
        }

        /// <summary>
        /// Default constructor.
        /// </summary>
        public AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode()
            : base()
        {
            // Set in the constructor, so Target exists even when Init is never called.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Measurement::Amplitude and Levels N chan.gvi"));
        }

        /// <summary>
        /// Registers Create for this element name and namespace; it builds the node and calls Init
        /// before returning it.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.instrumentvendor.example/LabVIEW.VI")]
        public static AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            var amplitudeMeasurementsAmplitudeLevelsMultipleChannelNode =
                new AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode();
            amplitudeMeasurementsAmplitudeLevelsMultipleChannelNode.Init(elementCreateInfo);

            return amplitudeMeasurementsAmplitudeLevelsMultipleChannelNode;
        }

        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // Base setup precedes adding terminals.
            base.Init(elementCreateInfo);

            //left terminals: source-order, type, identifier, position
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveformArray1D, "L0", new SMPoint(0, 5))
            {
                Usage = TerminalUsage.Required
            });

            //right terminals: source-order, type, identifier, position
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50, 5)) { Usage = TerminalUsage.Optional });
            // Outputs are one-dimensional double arrays, not waveforms, spaced 10 units apart at x
            // 50: rows 5, 15 and 25.
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R1", new SMPoint(50, 15)) { Usage = TerminalUsage.Optional });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R2", new SMPoint(50, 25)) { Usage = TerminalUsage.Optional });

            //bottom terminals: source-order, type, identifier, position
            AddComponent(new NodeTerminal(Direction.Input, TypedefsForAnalysisNodes.StateLevelsSettings, "B1", new SMPoint(25, 50)) { Usage = TerminalUsage.Optional });
            // Error in and error out sit on row 45, opposite each other on the left and right
            // edges; B1 sits mid-bottom at x 25.
            AddComponent(new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0, 45))
            {
                Usage = TerminalUsage.Optional
            });
            AddComponent(new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50, 45)) { Usage = TerminalUsage.Optional });

            // Called last, so layout sees all seven terminals.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        protected override void AddParsedComponent(Element component)
        {
            // Non-terminal components skip the replacement check.
            var nodeTerminal = component as NodeTerminal;
            if (nodeTerminal != null)
            {
                // A parsed terminal whose identifier matches one from Init, such as R1, causes the
                // existing R1 to be removed before the base class adds the parsed one.
                var existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == nodeTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                    RemoveComponent(existingTerminal);
                }
            }

            // Reached for every component, replaced or not.
            base.AddParsedComponent(component);
        }
    }

    public sealed partial class AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode // IDfirBuilderNodeProvider
    {
        public NationalInstruments.Dfir.Node BuildDfirNode(NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The helper parameter is unused; null is passed as the middle argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode(this, null, terminalInfo);
        }
    }


    public sealed partial class AmplitudeMeasurementsAmplitudeLevelsMultipleChannelNode // Helper properties
    {
        /// <summary>
        /// TerminalNames/Aliases
        /// </summary>
        public static System.Collections.Generic.IDictionary<String, String> GetTerminalAliases
        {
            get
            {
                // Built on the first read and reused afterwards.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new System.Collections.Generic.Dictionary<String, String>();

                    // Seven entries, one for each identifier that Init creates.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["R0"] = "amplitude";
                    _terminalAliases["R1"] = "high state level";
                    _terminalAliases["R2"] = "low state level";
                    _terminalAliases["B1"] = "state levels settings";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["R4"] = "error out";
                }

                return _terminalAliases;
            }
        }

        /// <summary>
        /// Stays null until the getter first runs.
        /// </summary>
        private static System.Collections.Generic.IDictionary<String, String> _terminalAliases;
    }
}
