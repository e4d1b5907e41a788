using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Performs a decrement operation on a timestamp input
    /// </summary>
    [ExportOverloadInformation("NI:Decrement")]
    public sealed class TimestampDecrement : TimestampUnaryOperation, IDfirBuilderNodeProvider
    {
        private const string ElementName = "TimestampDecrement";

        #region Construction / Creation
        /// <summary>
        /// Passes the element name with the input label "x" and the output label "x-1" to the
        /// shared unary base.
        /// </summary>
        private TimestampDecrement() :
            base("TimestampDecrement", "x", "x-1") { }

        /// <summary>
        /// Factory method for Xml Parsing
        /// </summary>
        /// <param name="elementCreateInfo">Element Creation Info</param>
        /// <returns>TimestampDecrement</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static TimestampDecrement Create(IElementCreateInfo elementCreateInfo)
        {
            // Parsed elements go through Initialize like new ones, so both paths end up with the
            // same setup.
            var element = new TimestampDecrement();
            element.Initialize(elementCreateInfo);

            return element;
        }
        #endregion

        #region Compilation
        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Compiles to the timestamp decrement primitive; the terminal info and helper are not
            // used.
            return NationalInstruments.VI.Dfir.TimestampDecrementPrimitive.Create(null);
        }
        #endregion

        /// <summary>
        /// Node terminals property symbol that this class will use to ensure that the NodeTerminals have the correct references
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TimestampDecrement>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
