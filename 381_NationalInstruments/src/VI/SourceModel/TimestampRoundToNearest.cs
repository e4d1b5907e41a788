/*
 * Declares the round-to-nearest primitive for timestamps as a source-model node exported for
 * "NI:RoundToNearest". The constructor passes the element name and two terminal labels to
 * TimestampUnaryNodeBase, and a static property symbol exposes the fixed terminals with the
 * connected-fixed-reference serializer. The XML parser builds it through Create, keyed on
 * ElementName, and BuildDfirNode yields the corresponding DFIR primitive.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using Node = NationalInstruments.Dfir.Node;
using PropertySerializers = NationalInstruments.SourceModel.Persistence.PropertySerializers;
using XmlNames = NationalInstruments.VI.SourceModel.VIConstants;
using Dfir = NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Timestamp RoundToNearest primitive.
    /// </summary>
    [ExportOverloadInformation("NI:RoundToNearest")]
    public sealed class TimestampRoundToNearest : TimestampUnaryNodeBase, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The Element Name.
        /// </summary>
        public const string ElementName = "TimestampRoundToNearest";

        #region Constructor

        /// <summary>
        /// Private, so construction only happens inside Create, which then calls Init; "number" and
        /// "nearest integer value" are the labels given to the base.
        /// </summary>
        private TimestampRoundToNearest()                      
            : base(ElementName, "number", "nearest integer value")
        {
        }
        #endregion

        #region PropertySymbol

        /// <summary>
        /// NodeTerminalsPropertySymbol exported.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TimestampRoundToNearest>(
             PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        #region Factory Method
        /// <summary>
        /// Factory method.
        /// </summary>
        /// <param name="elementCreateInfo">The create information for the element.</param>
        /// <returns>New instance of TimestampRoundToNearest.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNames.NamespaceString)]
        public static TimestampRoundToNearest Create(IElementCreateInfo elementCreateInfo)
        {
            TimestampRoundToNearest node = new TimestampRoundToNearest();
            // Applies elementCreateInfo to the fresh node so the parser receives it initialised.
            node.Init(elementCreateInfo);
            return node;
        }
        #endregion

        #region IDfirBuilderNodeProvider
        /// <inheritdoc/>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Returns a new DFIR round-to-nearest primitive from its own factory, with nothing
            // forwarded from this node.
            return Dfir.TimestampRoundToNearestPrimitive.Create();
        }
        #endregion
    }
}
