/*
 * Defines the source-model node for the one-dimensional double-array overload of the Butterworth
 * bandpass filter, pointing its Target at the (DBL) .gvi. Create constructs the node and runs
 * Init, which adds nine optional terminals (signal in and out, two cutoff frequencies, order,
 * reset, sampling frequency and error in and out) and then lays them out. While loading,
 * AddParsedComponent removes any default terminal whose identifier matches a parsed terminal, so
 * the loaded terminal takes its place. BuildDfirNode returns the matching compilation-side node,
 * and GetTerminalAliases lazily builds a static map from identifiers to readable names.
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
    /// This overload key is shared with the two-dimensional and waveform filter nodes in this
    /// document.
    /// </summary>
    [ExportOverloadInformation("NI:Analysis:Signal Processing:Butterworth Bandpass Filter")]
    // FullName: NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterDBLArrayNode
    public sealed class ButterworthBandpassFilterDBLArrayNode : BaseAnalysisNode, IDfirBuilderNodeProvider
    {
        #region Constructors

        public ButterworthBandpassFilterDBLArrayNode()
            : base()
        {
            // The parsed Target uses '::' separators, whereas FunctionIdentifier below uses ':'
            // for the same path.
            base.Target = QualifiedName.Parse(LocalizationHelpers.NotLocalized("NI::Analysis::Filtering::Butterworth Bandpass Filter (DBL).gvi"));
        }

        #endregion

        #region Fields/Constants

        /// <summary>
        /// The XmlElementName getter and the parser attribute on Create both read this constant, so
        /// save and load agree on the element name.
        /// </summary>
        internal const string ElementName = "ButterworthBandpassFilterDBLArray";
        internal static readonly string FunctionIdentifier = LocalizationHelpers.NotLocalized("NI:Analysis:Filtering:Butterworth Bandpass Filter (DBL).gvi");

        #endregion

        #region Documentation Properties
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
        // Returns:    NationalInstruments.Analysis.SourceModel.ButterworthBandpassFilterDBLArrayNode
        public static ButterworthBandpassFilterDBLArrayNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Init must be called before the instance is handed back, because the constructor
            // leaves the node without terminals.
            ButterworthBandpassFilterDBLArrayNode result = new ButterworthBandpassFilterDBLArrayNode();
            result.Init(elementCreateInfo);
            return result;
        }

        // MethodName: Init
        // Returns:    Void
        protected override void Init(IElementCreateInfo elementCreateInfo)
        {
            // The defaults are added only after base initialization, and they exist so that a
            // loaded element can replace them one by one in AddParsedComponent.
            base.Init(elementCreateInfo);
            // The signal input and the R0 output use the one-dimensional double array type, and
            // this is the only type difference from the two-dimensional node.
            NodeTerminal terminal = new NodeTerminal(Direction.Input, PFTypes.DoubleArray1D, "L0", new SMPoint(0.0000F, 5.0000F));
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
            // The inputs step down the left edge by 10 units: L0 at y=5, L1 at 15, L2 at 25, L3 at
            // 35 and the error input L4 at 45.
            terminal = new NodeTerminal(Direction.Input, PFTypes.Error, "L4", new SMPoint(0.0000F, 45.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Input, PFTypes.Boolean, "T0", new SMPoint(15.0000F, 0.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            // The outputs sit at x=50 on the same rows as L0 (y=5) and L4 (y=45).
            terminal = new NodeTerminal(Direction.Output, PFTypes.DoubleArray1D, "R0", new SMPoint(50.0000F, 5.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            terminal = new NodeTerminal(Direction.Output, PFTypes.Error, "R4", new SMPoint(50.0000F, 45.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            // B0 sits on the bottom edge at (15,50), directly below T0 at (15,0).
            terminal = new NodeTerminal(Direction.Input, PFTypes.Double, "B0", new SMPoint(15.0000F, 50.0000F));
            terminal.Usage = TerminalUsage.Optional;
            base.AddComponent(terminal);
            // Layout is done once, after the last terminal has been added.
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
                // A parsed terminal with the same TerminalIdentifier as a default one, such as a
                // loaded R4, causes the default R4 to be removed before the parsed one is added.
                // Components that are not terminals skip this check.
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
            // Only this source node and the terminal info are passed on, and the middle argument
            // is null.
            return new NationalInstruments.Restricted.LabVIEW.Analysis.Compilation.ButterworthBandpassFilterDBLArrayNode(this, null, terminalInfo);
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
                // The dictionary is created on the first read and cached, so later reads return
                // the same shared instance.
                if (_terminalAliases == null)
                {
                    _terminalAliases = new Dictionary<string, string>();
                    // There is one entry for each of the nine identifiers created in Init, and
                    // keys added there need an entry here too.
                    _terminalAliases["L0"] = "signal";
                    _terminalAliases["L1"] = "low cutoff frequency";
                    _terminalAliases["L2"] = "high cutoff frequency";
                    _terminalAliases["L3"] = "order";
                    _terminalAliases["L4"] = "error in";
                    _terminalAliases["T0"] = "reset";
                    _terminalAliases["R0"] = "filtered signal";
                    _terminalAliases["R4"] = "error out";
                    _terminalAliases["B0"] = "sampling frequency";
                }
                return _terminalAliases;
            }
        }
        /// <summary>
        /// A static cache, shared by all instances of this class.
        /// </summary>
        private static IDictionary<string, string> _terminalAliases;
        #endregion


    }
}
#pragma warning restore 1591
#pragma warning restore 0108
