/*
 * Declares the timestamp increment primitive as a source-model node exported for the
 * "NI:Increment" overload. The constructor gives TimestampUnaryNodeBase the element name and two
 * terminal labels, and a static property symbol exposes the fixed terminals through the
 * connected-fixed-reference serializer. Create is the XML factory registered under ElementName,
 * and BuildDfirNode produces the matching DFIR primitive.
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
    /// Timestamp Increment primitive.
    /// </summary>
    [ExportOverloadInformation("NI:Increment")]
    public sealed class TimestampIncrement : TimestampUnaryNodeBase, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The Element Name.
        /// </summary>
        public const string ElementName = "TimestampIncrement";

        #region Constructor

        /// <summary>
        /// Private so that every instance goes through Create and gets Init; the strings after
        /// ElementName are labels handed to the base.
        /// </summary>
        private TimestampIncrement()            
            : base(
            ElementName,
            "x",
            "x+1")
        {
        }
        #endregion

        #region PropertySymbol

        /// <summary>
        /// NodeTerminalsPropertySymbol exported.
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TimestampIncrement>(
             PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
        #endregion

        #region Factory Method
        /// <summary>
        /// Factory method.
        /// </summary>
        /// <param name="elementCreateInfo">The create information for the element.</param>
        /// <returns>New instance of TimestampIncrement.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNames.NamespaceString)]
        public static TimestampIncrement Create(IElementCreateInfo elementCreateInfo)
        {
            TimestampIncrement node = new TimestampIncrement();
            // The new node is initialised from elementCreateInfo before it is returned.
            node.Init(elementCreateInfo);
            return node;
        }
        #endregion

        #region IDfirBuilderNodeProvider
        /// <inheritdoc/>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Builds a new DFIR increment primitive through its own Create; no settings from this
            // node are forwarded.
            return Dfir.TimestampIncrementPrimitive.Create();
        }
        #endregion
    }
}
