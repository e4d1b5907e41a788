/*
 * Models the waveform multiplication overload, registered as NI:Multiply. It hands the binary
 * waveform base its element name and terminal identifiers, lays out the icon at construction, and
 * names terminal kinds for the inputs and the product. Create builds the node and runs Init, and
 * compiling returns a new multiply plugin node.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.SourceModel;
using DT = NationalInstruments.DataTypes.PFTypes;
using SM = NationalInstruments.SourceModel;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represent a Waveform Multiply node in VI SM
    /// </summary>
    [ExportOverloadInformation("NI:Multiply")]
    public class WaveformMultiply : WaveformBinaryOverloadNode, IDfirBuilderNodeProvider
    {
        #region Terminal Type Identifiers
        
        /// <summary>
        /// Same identifiers as WaveformAdd, so the input documentation resolves to the same shared
        /// keys, Waveform_c0t0v and Waveform_c1t0v.
        /// </summary>
        private const string XTerminalId = "c0t0v"; //not localized
        private const string YTerminalId = "c1t0v"; // not localized
        /// <summary>
        /// Result identifier; the base class uses it to select the WaveformMultiply_Result
        /// documentation.
        /// </summary>
        private const string ResultTerminalId = "o";  //not localized

        #endregion

        /// <summary>
        /// The name of the element in XML.
        /// </summary>
        public const string ElementName = "WaveformMultiply";

        #region factory
       /// <summary>
        /// Create an instance of a WaveformMultiply Node
        /// </summary>
        /// <param name="elementCreateInfo">An element create info argument object.</param>
        /// <returns>WaveformMultiply.</returns>
        [XmlParserFactoryMethod("WaveformMultiply", "http://www.ni.com/LabVIEW.VI")]
        public static WaveformMultiply Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformMultiply waveformMultiply = new WaveformMultiply();
            waveformMultiply.Init(elementCreateInfo);
            return waveformMultiply;
        }
        #endregion

        #region construction
        /// <summary>
        /// Framework ctor; do not use.
        /// </summary>
        protected WaveformMultiply()
            : base(ElementName)
        {
            // Must run before SetIconViewGeometry, because that method reads the terminal array.
            InitializeTerminal(XTerminalId, YTerminalId, ResultTerminalId);
            SetIconViewGeometry();
        }
        #endregion

        #region IDfirBuilderNodeProvider
        /// <inheritdoc/>
        public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Each call creates a fresh plugin node, and no settings are copied from this node.
            return WaveformMultiplyPluginNode.Create(null);
        }

        #endregion

        #region Specific kind

        /// <inheritdoc/>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Terminals that are not a NodeTerminal skip the checks below and get the base kind.
            NodeTerminal nodeTerm = terminal as NodeTerminal;

            if (terminal.Direction == Direction.Input)
            {
                if (nodeTerm != null)
                {
                    // Either input matches, so both report the same kind.
                    if ((nodeTerm.TerminalIdentifier == XTerminalId || nodeTerm.TerminalIdentifier == YTerminalId) == true)
                    {
                        // For example, a SpecificKind of K gives K.input.
                        return this.SpecificKind + "." + "input";
                    }
                }
            }
            else if (terminal.Direction == Direction.Output)
            {
                if (nodeTerm != null)
                {
                    if (nodeTerm.TerminalIdentifier == ResultTerminalId)
                    {
                        // Gives K.product for the result output.
                        return this.SpecificKind + "." + "product";
                    }
                }
            }

            // The error terminals and any unmatched terminals fall back to the base naming.
            return base.TerminalSpecificKind(terminal);
        }
        #endregion

        #region IDataflowCompileTime

        /// <summary>
        /// PropertySymbol for NodeTerminals
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol
            = ExposeFixedNodeTerminalsProperty<WaveformMultiply>(SM.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #endregion
    }
}
