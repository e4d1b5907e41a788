using System;
using System.ComponentModel.Composition;
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.SourceModel;
using DT = NationalInstruments.DataTypes.PFTypes;
using SM = NationalInstruments.SourceModel;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represent a Waveform Divide node in VI SM
    /// </summary>
    [ExportOverloadInformation("NI:Divide")]
    public class WaveformDivide : WaveformBinaryOverloadNode, IDfirBuilderNodeProvider
    {
        #region Terminal Type Identifiers

        /// <summary>
        /// Inputs share the x and y ids with WaveformSubtract, and with them the shared help keys
        /// "Waveform_x" and "Waveform_y".
        /// </summary>
        private const string XTerminalId = "x"; //not localized
        private const string YTerminalId = "y"; // not localized
        /// <summary>
        /// This id alone picks the result help, "WaveformDivide_Result".
        /// </summary>
        private const string ResultTerminalId = "x/y";  //not localized

        #endregion

        /// <summary>
        /// The name of the element in XML.
        /// </summary>
        public const string ElementName = "WaveformDivide";

        #region factory
       /// <summary>
        /// Create an instance of a WaveformDivide Node
        /// </summary>
        /// <param name="elementCreateInfo">An element create info argument object.</param>
        /// <returns>WaveformDivide.</returns>
        [XmlParserFactoryMethod("WaveformDivide", "http://www.ni.com/LabVIEW.VI")]
        public static WaveformDivide Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformDivide waveformDivide = new WaveformDivide();
            waveformDivide.Init(elementCreateInfo);
            return waveformDivide;
        }
        #endregion

        #region construction
        /// <summary>
        /// Framework ctor; do not use.
        /// </summary>
        protected WaveformDivide()
            : base(ElementName)
        {
            // Terminals are created first, because the geometry step indexes them.
            InitializeTerminal(XTerminalId, YTerminalId, ResultTerminalId);
            SetIconViewGeometry();
        }
        #endregion

        #region IDfirBuilderNodeProvider
        /// <inheritdoc/>
        public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Nothing from this node is passed to the compiled node.
            return WaveformDividePluginNode.Create(null);
        }

        #endregion

        #region IDataflowCompileTime

        /// <summary>
        /// PropertySymbol for NodeTerminals
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol
            = ExposeFixedNodeTerminalsProperty<WaveformDivide>(SM.Persistence.PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);

        #endregion
    }
}
