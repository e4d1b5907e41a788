/*
 * Declares the timestamp-to-32-bit-integer node exported for "NI:ToLongInteger".
 * TimestampToNumericBase receives the element name, the target type PFTypes.Int32 and a label.
 * Create is the XML factory registered under ElementName, and BuildDfirNode hands back the
 * matching DFIR conversion primitive.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using PFTypes = NationalInstruments.DataTypes.PFTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

using Node = NationalInstruments.Dfir.Node;
using PropertySerializers = NationalInstruments.SourceModel.Persistence.PropertySerializers;
using XmlNames = NationalInstruments.VI.SourceModel.VIConstants;
using Dfir = NationalInstruments.VI.Dfir;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Timestamp ToLongInteger primitive.
    /// </summary>
    [ExportOverloadInformation("NI:ToLongInteger")]
    public sealed class TimestampToLongInteger : TimestampToNumericBase, IDfirBuilderNodeProvider
    {
        /// <summary>
        /// The Element Name.
        /// </summary>
        public const string ElementName = "TimestampToLongInteger";

        #region Constructor

        /// <summary>
        /// The base gets Int32 as its type, which is the only difference in setup from the double
        /// conversion node; private so Create is the single entry point.
        /// </summary>
        private TimestampToLongInteger()
            : base(ElementName, PFTypes.Int32, "32bit integer")
        {
        }
        #endregion

        #region Factory Method
        /// <summary>
        /// Factory method.
        /// </summary>
        /// <param name="elementCreateInfo">The create information for the element.</param>
        /// <returns>New instance of TimestampToLongInteger.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNames.NamespaceString)]
        public static TimestampToLongInteger Create(IElementCreateInfo elementCreateInfo)
        {
            TimestampToLongInteger node = new TimestampToLongInteger();
            // Init applies elementCreateInfo before the node is returned.
            node.Init(elementCreateInfo);
            return node;
        }
        #endregion

        #region IDfirBuilderNodeProvider
        /// <inheritdoc/>
        public Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, IPluginNodeDfirBuilderHelper helper)
        {
            // Returns a new DFIR timestamp-to-long-integer primitive from its own factory.
            return Dfir.TimestampToLongIntegerPrimitive.Create();
        }
        #endregion
    }
}
