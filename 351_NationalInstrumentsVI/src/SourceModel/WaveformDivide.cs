/*
 * Defines the waveform overload of Divide as a binary arithmetic node. Create, registered with the
 * XML parser, builds it through the protected constructor, which names the terminals x, y and x/y
 * and sets the icon geometry before Initialize applies the create info. BuildDfirNode maps it to a
 * WaveformDivideNode, and a static symbol exposes its fixed terminals.
 */
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.Dfir;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the overload of the Divide primitive that works on waveforms.
    /// </summary>
    [ExportOverloadInformation("NI:Divide")]
    public class WaveformDivide : WaveformBinaryArithmeticOperation, IDfirBuilderNodeProvider
    {
        private const string XTerminalIdentifier = "x";
        private const string YTerminalIdentifier = "y";
        /// <summary>
        /// Output label; passed with the two input labels to InitializeTerminal in the constructor.
        /// </summary>
        private const string OutputTerminalIdentifier = "x/y";
        private const string ElementName = "WaveformDivide";
        /// <include file='Element.xml' path='doc/method[@name="Create_IElementCreateInfo"]/*'/>
        /// <remarks>This element uses the default creator method.</remarks>
        [XmlParserFactoryMethod("WaveformDivide", "http://www.ni.com/LabVIEW.VI")]
        public static WaveformDivide Create(IElementCreateInfo elementCreateInfo)
        {
            WaveformDivide waveformDivide = new WaveformDivide();
            waveformDivide.Initialize(elementCreateInfo);
            return waveformDivide;
        }
        /// <summary>
        /// Create instance.
        /// </summary>
        protected WaveformDivide()
            : base(elementName: "WaveformDivide")
        {
            // Argument order is x, then y, then the output.
            InitializeTerminal(XTerminalIdentifier, YTerminalIdentifier, OutputTerminalIdentifier);
            SetIconViewGeometry();
        }
        /// <include file='Node.xml' path='doc/method[@name="BuildDfirNode"]/*'/>
        public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Virtual, so a class built on the protected constructor can return a different DFIR
            // node; the arguments are not used here.
            return WaveformDivideNode.Create(null);
        }
        /// <summary>
        /// Dynamic property symbol for the <see cref="Node.NodeTerminals"/> property.
        /// </summary>
        public static new readonly PropertySymbol NodeTerminalsPropertySymbol = Node.ExposeFixedNodeTerminalsProperty<WaveformDivide>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
