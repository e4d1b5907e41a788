/*
 * Models the waveform addition overload, registered under NI:Add. It gives the shared binary
 * waveform base its terminal identifiers and element name, lays out the icon at construction, and
 * names terminal kinds for the inputs and the sum. Create is the XML parser entry point: it
 * constructs the node and then runs Init, which registers the terminals the base class built.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Plugin.Services;
using NationalInstruments.SourceModel;
using DT = NationalInstruments.DataTypes.PFTypes;
using SM = NationalInstruments.SourceModel;
using Terminal = NationalInstruments.SourceModel.Terminal;
using Direction = NationalInstruments.SourceModel.Direction;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Waveform Add node in block diagram
    /// </summary>
    [ExportOverloadInformation("NI:Add")]
    public class WaveformAdd : WaveformBinaryOverloadNode, IDfirBuilderNodeProvider
    {
        #region Terminal Type Identifiers

        /// <summary>
        /// These identifiers are stored on the terminals and feed the shared documentation key, for
        /// example Waveform_c0t0v. WaveformMultiply uses the same values, so its input
        /// documentation resolves to the same keys.
        /// </summary>
        private const string XTerminalId = "c0t0v"; //not localized
        private const string YTerminalId = "c1t0v"; // not localized
        /// <summary>
        /// Compared against in TerminalSpecificKind, and through the base class it selects the
        /// WaveformAdd_Result documentation.
        /// </summary>
        private const string ResultTerminalId = "o";  //not localized

        #endregion

        /// <summary>
        /// The name of the element in XML.
        /// </summary>
        public const string ElementName = "WaveformAdd";
 
        #region factory
        /// <summary>
        /// Create an instance of a WaveformAdd Node
        /// </summary>
        /// <param name="elementCreateInfo">An element create info argument object.</param>
        /// <returns>WaveformAdd.</returns>
        [XmlParserFactoryMethod("WaveformAdd", "http://www.ni.com/LabVIEW.VI")]
        public static WaveformAdd Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformAdd newNode = new WaveformAdd();
            newNode.Init(elementCreateInfo);
            return newNode;
        }
        #endregion

        #region construction
        /// <summary>
        /// Framework ctor; do not use.
        /// </summary>
        protected WaveformAdd()
            : base(ElementName)
        {
            // Terminals must exist before SetIconViewGeometry runs, because that method indexes
            // into them.
            InitializeTerminal(XTerminalId, YTerminalId, ResultTerminalId);
            SetIconViewGeometry();
        }
        #endregion

        #region IDfirBuilderNodeProvider
        /// <inheritdoc/>
        public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Creates a new plugin node on each call, and no settings from this source node are
            // passed to it.
            return WaveformAddPluginNode.Create(null);
        }

        #endregion

        #region Specific kind

        /// <inheritdoc/>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // Null when the terminal is some other Terminal type, which then falls through to the
            // base kind.
            NodeTerminal nodeTerm = terminal as NodeTerminal;

            if (terminal.Direction == Direction.Input)
            {
                if (nodeTerm != null)
                {
                    // Both inputs share one kind, so x and y report the same name.
                    if ((nodeTerm.TerminalIdentifier == XTerminalId || nodeTerm.TerminalIdentifier == YTerminalId) == true)
                    {
                        // For example, a SpecificKind of K yields K.input.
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
                        // Gives K.sum for the result output.
                        return this.SpecificKind + "." + "sum";
                    }
                }
            }

            // Reached for the error terminals and for any terminal not matched above.
            return base.TerminalSpecificKind(terminal);
        }
        #endregion

        #region Compile

        /// <summary>
        /// PropertySymbol for NodeTerminals
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol
            = ExposeFixedNodeTerminalsProperty<WaveformAdd>(SM.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #endregion
    }
}
