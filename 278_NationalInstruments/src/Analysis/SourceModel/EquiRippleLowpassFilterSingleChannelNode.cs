#pragma warning disable 1591 // disable warnings on XML comments not being present
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Xml.Linq;
using Microsoft.Win32;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Environment = System.Environment;
using System;
using System.Linq;
using Convert = System.Convert;
using NationalInstruments.Analysis;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;

#region Original LabVIEW SubVI Description

/// <summary>
/// EquiRippleLowpassFilter(Coefficients)
/// Generated
/// </summary>
/// <returns>errorOut</returns>

#endregion

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// This is the waveform overload of the same filter, under the same overload name and export
    /// identifier as the other two blocks.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Equi-Ripple Lowpass Filter")]
    [PartMetadata("ExportIdentifier", "ProductLevel:{E7AA78A5-FA8C-4396-B150-ED5E5E2A14CE}")]
    public sealed class EquiRippleLowpassFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// Keep this identifier consistent with the Target in the constructor. The two differ only
        /// in their colon separators.
        /// </summary>
        internal static readonly string FunctionIdentifier =
#region Not Localized
            LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Equi-Ripple Lowpass Filter (Waveform).gvi");
#endregion

        #region Terminal Names

        /// <summary>
        /// The signal terminal name
        /// </summary>
        public const string SignalTerminalName = "signal";

        /// <summary>
        /// The passband frequency terminal name
        /// </summary>
        public const string PassbandFrequencyTerminalName = "passband frequency";

        /// <summary>
        /// The stopband frequency terminal name
        /// </summary>
        public const string StopbandFrequencyTerminalName = "stopband frequency";

        /// <summary>
        /// The number of taps terminal name
        /// </summary>
        public const string NumberOfTapsTerminalName = "number of taps";

        /// <summary>
        /// The reset terminal name
        /// </summary>
        public const string ResetTerminalName = "reset";

        /// <summary>
        /// The filtered signal terminal name
        /// </summary>
        public const string FilteredSignalTerminalName = "filtered signal";

        /// <summary>
        /// The error in terminal name
        /// </summary>
        public const string ErrorInTerminalName = "error in";

        /// <summary>
        /// The error out terminal name
        /// </summary>
        public const string ErrorOutTerminalName = "error out";

        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="EquiRippleLowpassFilterSingleChannelNode"/> class.
        /// </summary>
        public EquiRippleLowpassFilterSingleChannelNode()
        {
            // Target uses double colon separators, while FunctionIdentifier above uses single
            // colons for the same path.
            Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Equi-Ripple Lowpass Filter (Waveform).gvi"));
        }

        /// <summary>
        /// Specifies the XML element name for this component.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }
        /// <summary>
        /// This element name ties saved files to the Create factory, so renaming it breaks loading
        /// of existing files.
        /// </summary>
        internal const string ElementName = "EquiRippleLowpassFilterSingleChannel";

        /// <summary>
        /// Method to call deserialize the XML element saved into the .gvi file.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static EquiRippleLowpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init runs here, before the loader adds saved children, so AddParsedComponent can
            // swap in the saved terminals.
            var obj = new EquiRippleLowpassFilterSingleChannelNode();
            obj.Init(elementCreateInfo);
            return obj;
        }

        /// <summary>
        /// Configures the component by adding all the terminals, which don't necessarily have a direct mapping to the current component structure.
        /// This method it is automatically called when the node is placed or when the node is loaded from a source model.
        /// </summary>
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            base.Init(elementCreateInfo);

            // Both the signal input and the filtered output are double analog waveforms. Unlike
            // the other two blocks, this one has no sampling frequency terminal (B0), because the
            // waveform form carries its own timing.
            NodeTerminal signalTerminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0f, RegularTerminalTopVerticalPosition));
            signalTerminal.Usage = TerminalUsage.Required;
            AddComponent(signalTerminal);

            NodeTerminal passbandFrequencyTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0f, TerminalSpacing + RegularTerminalTopVerticalPosition));
            passbandFrequencyTerminal.Usage = TerminalUsage.Required;
            AddComponent(passbandFrequencyTerminal);

            NodeTerminal stopbandFrequencyTerminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0f, TerminalSpacing * 2 + RegularTerminalTopVerticalPosition));
            stopbandFrequencyTerminal.Usage = TerminalUsage.Required;
            AddComponent(stopbandFrequencyTerminal);

            // Terminals step down by TerminalSpacing. For example, number of taps (L3) sits 3 ×
            // TerminalSpacing below the top terminal position.
            NodeTerminal numberOfTapsTerminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0f, TerminalSpacing * 3 + RegularTerminalTopVerticalPosition));
            numberOfTapsTerminal.Usage = TerminalUsage.Required;
            AddComponent(numberOfTapsTerminal);

            // Reset is the only terminal on the top edge, at x 15.
            NodeTerminal resetTerminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15f, 0));
            resetTerminal.Usage = TerminalUsage.Required;
            AddComponent(resetTerminal);

            NodeTerminal filteredSignalTerminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50f, RegularTerminalTopVerticalPosition));
            filteredSignalTerminal.Usage = TerminalUsage.Required;
            AddComponent(filteredSignalTerminal);

            NodeTerminal terminalLeftBottom0InputErrorIn = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0f, TerminalSpacing * 4 + RegularTerminalTopVerticalPosition));
            terminalLeftBottom0InputErrorIn.Usage = TerminalUsage.Optional;
            AddComponent(terminalLeftBottom0InputErrorIn);

            NodeTerminal terminalRightBottom0OutputErrorOut = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50f, TerminalSpacing * 4 + RegularTerminalTopVerticalPosition));
            terminalRightBottom0OutputErrorOut.Usage = TerminalUsage.Required;
            AddComponent(terminalRightBottom0OutputErrorOut);
            // Layout happens once all eight terminals are present.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        /// <summary>
        /// This method will be called to add new components over the current set of components. This happens after Init is called by the serialization. 
        /// A good component to add here are NodeTerminals.
        /// </summary>
        protected override void AddParsedComponent(Element component)
        {
            // A saved terminal displaces the Init default that carries the same identifier, so one
            // terminal remains per identifier. Non-terminal components are simply added.
            var existingTerminal = component as NodeTerminal;
            if (existingTerminal != null)
            {
                var match = Terminals.FirstOrDefault(t => t.TerminalIdentifier == existingTerminal.TerminalIdentifier);
                if (match != null)
                {
                    RemoveComponent(match);
                }
            }

            base.AddParsedComponent(component);
        }


        /// <summary>
        /// Builds the DFIR node.
        /// </summary>
        /// <returns>The node</returns>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The second constructor argument is null and the helper is unused.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.EquiRippleLowpassFilterSingleChannelNode(this, null, terminalInfo);
        }

        /// <summary>
        /// Handling of internal getters
        /// </summary>
        public static IDictionary<String, String> GetTerminalAliases
        {
            get
            {
                // The table is built lazily into a static shared by all instances, without
                // locking.
                if (_terminalAliases == null)
                {
                    // The values come from the public name constants, so the aliases and those
                    // constants cannot drift apart. The table has no B0 key, matching the eight
                    // terminals created in Init.
                    _terminalAliases = new Dictionary<String, String>();
                    _terminalAliases["L0"] = SignalTerminalName;
                    _terminalAliases["L1"] = PassbandFrequencyTerminalName;
                    _terminalAliases["L2"] = StopbandFrequencyTerminalName;
                    _terminalAliases["L3"] = NumberOfTapsTerminalName;
                    _terminalAliases["T0"] = ResetTerminalName;
                    _terminalAliases["R0"] = FilteredSignalTerminalName;
                    _terminalAliases["L4"] = ErrorInTerminalName;
                    _terminalAliases["R4"] = ErrorOutTerminalName;
                }
                return _terminalAliases;
            }
        }
        private static IDictionary<String, String> _terminalAliases;
    }

}
#pragma warning restore 1591 // enable warnings on XML comments not being present
