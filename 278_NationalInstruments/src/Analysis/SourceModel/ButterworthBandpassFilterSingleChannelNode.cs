/*
 * Defines the source-model node for the waveform overload of the Butterworth bandpass filter, with
 * its Target set to the (Waveform) .gvi. Create makes the node and runs Init, which adds eight
 * optional terminals with analog waveform signal input and output and then lays them out. Unlike
 * the array overloads, this node has no bottom sampling-frequency terminal. During loading,
 * AddParsedComponent removes the default terminal that matches each parsed terminal by identifier.
 * BuildDfirNode wraps the node in the compilation-side class, and GetTerminalAliases lazily builds
 * its identifier-to-name table from the public name constants declared here.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Restricted.LabVIEW.Analysis.Compilation;
using NationalInstruments.Restricted.Analysis.SourceModel;
using NationalInstruments.Restricted.LabVIEW;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using PFTypes = NationalInstruments.DataTypes.PFTypes;
using TerminalUsage = NationalInstruments.CommonModel.TerminalUsage;
using BaseAnalysisNode = NationalInstruments.Restricted.Analysis.SourceModel.BaseAnalysisNode;
using IPluginNodeDfirBuilderHelper = NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper;
using Node = NationalInstruments.Dfir.Node;
using Direction = NationalInstruments.SourceModel.Direction;
using Terminal = NationalInstruments.SourceModel.Terminal;

#pragma warning disable 1591
#pragma warning disable 0108

namespace NationalInstruments.Analysis.SourceModel
{
    /// <summary>
    /// This overload key is the same one carried by the two array-based Butterworth bandpass nodes
    /// in this document.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Butterworth Bandpass Filter")]
    // FullName: NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterSingleChannelNode
    public sealed class ButterworthBandpassFilterSingleChannelNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constructors

        public ButterworthBandpassFilterSingleChannelNode()
            : base()
        {
            // Here Target uses '::' separators, while FunctionIdentifier below uses ':' for the
            // same .gvi path.
            base.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Butterworth Bandpass Filter (Waveform).gvi"));
        }

        #endregion

        #region Fields/Constants

        /// <summary>
        /// This constant sets the name written by XmlElementName and the name matched by the parser
        /// attribute on Create, so the two always agree.
        /// </summary>
        internal const string ElementName = "ButterworthBandpassFilterSingleChannel";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Butterworth Bandpass Filter (Waveform).gvi");

        #endregion

        #region Documentation Properties
        /// <summary>
        /// These constants are the readable names that GetTerminalAliases assigns to the terminal
        /// identifiers, so editing one changes the alias reported for its terminal. There is no
        /// sampling-frequency name because this node has no B0 terminal.
        /// </summary>
        public const String SignalTerminalName = "signal";
        public const String LowCutoffFrequencyTerminalName = "low cutoff frequency";
        public const String HighCutoffFrequencyTerminalName = "high cutoff frequency";
        public const String OrderTerminalName = "order";
        public const String ErrorInTerminalName = "error in";
        public const String ResetTerminalName = "reset";
        public const String FilteredSignalTerminalName = "filtered signal";
        public const String ErrorOutTerminalName = "error out";
        #endregion

        #region Properties

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        #endregion

        #region Methods

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        // MethodName: Create
        // Returns:    NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterSingleChannelNode
        public static ButterworthBandpassFilterSingleChannelNode Create(IElementCreateInfo elementCreateInfo)
        {
            // The new instance has no terminals until Init runs, so Init is called before the node
            // is returned.
            ButterworthBandpassFilterSingleChannelNode result = new ButterworthBandpassFilterSingleChannelNode();
            result.Init(elementCreateInfo);
            return result;
        }

        // MethodName: Init
        // Returns:    Void
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The terminals are added after base initialization so that AddParsedComponent can
            // later match and replace them by identifier.
            base.Init(elementCreateInfo);
            // The signal input L0 and the output R0 both use the double analog waveform type, in
            // place of the double arrays used by the other two filter nodes.
            NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleAnalogWaveform, "L0", new SMPoint(0.0000F, 5.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L1", new SMPoint(0.0000F, 15.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "L2", new SMPoint(0.0000F, 25.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, PFTypes.Int32, "L3", new SMPoint(0.0000F, 35.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            // The left inputs are spaced 10 units apart, from L0 at y=5 to the error input L4 at
            // y=45, and the reset input T0 sits on the top edge at (15,0).
            terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0000F, 45.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0000F, 0.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            // The outputs at x=50 line up with L0 (y=5) and L4 (y=45).
            terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleAnalogWaveform, "R0", new SMPoint(50.0000F, 5.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0000F, 45.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            // Layout runs after all eight terminals have been added, and no bottom terminal is
            // created before it.
            LayoutMethodCall(MethodCallSignatureChangeReason.Initialization);
        }

        // MethodName: AddParsedComponent
        // Returns:    Void
        // Arg1:       NationalInstruments.SourceModel.Element
        protected override void AddParsedComponent(Element component)
        {
            NodeTerminal parsedTerminal = component as NodeTerminal;
            if (parsedTerminal != null)
            {
                // For example, a parsed T0 removes the default T0 from Init before it is added, so
                // each identifier appears only once. Components that are not terminals are passed
                // through unchanged.
                Terminal existingTerminal = Terminals.FirstOrDefault(t => t.TerminalIdentifier == parsedTerminal.TerminalIdentifier);
                if (existingTerminal != null)
                {
                   RemoveComponent(existingTerminal); // no need for an undo record, since this is a
                                                      //   brand new element and we are parsing terminals.
                }
            }
            base.AddParsedComponent(component);
        }
        // MethodName: BuildDfirNode
        // Returns:    NationalInstruments.Dfir.Node
        // Arg1:       NationalInstruments.Dfir.Plugin.PluginNodeTerminalInfo
        // Arg2:       NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // The compilation-side node is built from this node and the terminal info, with null
            // as its second argument.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthBandpassFilterSingleChannelNode(this, null, terminalInfo);
        }

        #endregion

        #region Internal Types


        #endregion

        #region Private Members
        #endregion

        #region Private Types

        #endregion

        #region Private Methods

        #endregion

        #region Terminal Aliases

        // Get alias dictionary <terminalName, terminalAlias>
        public static IDictionary<string, string> GetTerminalAliases
        {
            get
            {
                // The table is filled on the first read and then reused, so every caller gets the
                // same instance.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // Each value comes from the Documentation Properties constants rather than a
                    // literal, and there are eight keys, matching the terminals created in Init.
                    _terminalAliases["L0"] = ButterworthBandpassFilterSingleChannelNode.SignalTerminalName;
                    _terminalAliases["L1"] = ButterworthBandpassFilterSingleChannelNode.LowCutoffFrequencyTerminalName;
                    _terminalAliases["L2"] = ButterworthBandpassFilterSingleChannelNode.HighCutoffFrequencyTerminalName;
                    _terminalAliases["L3"] = ButterworthBandpassFilterSingleChannelNode.OrderTerminalName;
                    _terminalAliases["L4"] = ButterworthBandpassFilterSingleChannelNode.ErrorInTerminalName;
                    _terminalAliases["T0"] = ButterworthBandpassFilterSingleChannelNode.ResetTerminalName;
                    _terminalAliases["R0"] = ButterworthBandpassFilterSingleChannelNode.FilteredSignalTerminalName;
                    _terminalAliases["R4"] = ButterworthBandpassFilterSingleChannelNode.ErrorOutTerminalName;
                }
                return _terminalAliases;
            }
        }
        /// <summary>
        /// This field is static, so one cached table is shared across all instances of the class.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        #endregion


    }
}
#pragma warning restore 1591
#pragma warning restore 0108
