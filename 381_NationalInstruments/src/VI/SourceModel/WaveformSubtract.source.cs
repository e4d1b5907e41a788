using System;
using System.ComponentModel.Composition;
using NationalInstruments;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel;
using DT = NationalInstruments.DataTypes.PFTypes;
using SM = NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represent a Waveform Subtract node in VI SM
    /// </summary>
    [ExportOverloadInformation("NI:Subtract")]
    public class WaveformSubtract : WaveformBinaryOverloadNode, IDfirBuilderNodeProvider
    {
        #region Terminal Type Identifiers
        
        /// <summary>
        /// Unlike Add and Multiply, the inputs are named x and y; these names are also the suffix
        /// of the shared help keys, such as "Waveform_x".
        /// </summary>
        private const string XTerminalId = "x"; //not localized
        private const string YTerminalId = "y"; // not localized
        /// <summary>
        /// Result id also picks the node's result help, found as "WaveformSubtract_Result".
        /// </summary>
        private const string ResultTerminalId = "x-y";  //not localized

        #endregion

        /// <summary>
        /// The name of the element in XML.
        /// </summary>
        public const string ElementName = "WaveformSubtract";

        #region factory
        /// <summary>
        /// Create an instance of a WaveformSubtract Node
        /// </summary>
        /// <param name="elementCreateInfo">An element create info argument object.</param>
        /// <returns>WaveformSubtract.</returns>
        [XmlParserFactoryMethod("WaveformSubtract", "http://www.ni.com/LabVIEW.VI")]
        public static WaveformSubtract Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformSubtract waveformSubtractNode = new WaveformSubtract();
            waveformSubtractNode.Init(elementCreateInfo);
            return waveformSubtractNode;
        }
        #endregion

        #region construction
        /// <summary>
        /// Framework ctor; do not use.
        /// </summary>
        protected WaveformSubtract()
            : base(ElementName)
        {
            // Terminals are created before the geometry is set, since the geometry indexes them by
            // position.
            InitializeTerminal(XTerminalId, YTerminalId, ResultTerminalId);
            SetIconViewGeometry();
        }
        #endregion

        #region IDfirBuilderNodeProvider
        /// <inheritdoc/>
        public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // No settings are copied into the compiled node.
            return WaveformSubtractPluginNode.Create(null);
        }

        #endregion

        #region IDataflowCompileTime

        /// <summary>
        /// PropertySymbol for NodeTerminals
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol
            = ExposeFixedNodeTerminalsProperty<WaveformSubtract>(SM.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #endregion
    }
}
