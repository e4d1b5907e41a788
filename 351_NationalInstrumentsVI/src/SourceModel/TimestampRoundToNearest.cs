using System.Linq;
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
    /// Rounds a timestamp to the nearest integer value
    /// </summary>
    [ExportOverloadInformation("NI:RoundToNearest")]
    public sealed class TimestampRoundToNearest : TimestampUnaryOperation, IDfirBuilderNodeProvider
    {
        private const string ElementName = "TimestampRoundToNearest";

        #region Construction / Creation
        /// <summary>
        /// Unlike its sibling nodes, the input label here is "number" and not "x"; the output label
        /// is "nearest integer value".
        /// </summary>
        private TimestampRoundToNearest() :
            base("TimestampRoundToNearest", "number", "nearest integer value") { }

        /// <summary>
        /// Factory method to create a TimestampRoundToNearest from an element creation info
        /// </summary>
        /// <param name="elementCreateInfo">the element create info to load</param>
        /// <returns>the TimestampRoundToNearest</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static TimestampRoundToNearest Create(IElementCreateInfo elementCreateInfo)
        {
            // Parsed elements go through Initialize like new ones, so both paths end up with the
            // same setup.
            var element = new TimestampRoundToNearest();
            element.Initialize(elementCreateInfo);

            return element;
        }
        #endregion

        #region Compilation
        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Compiles to the round-to-nearest timestamp primitive; the terminal info and helper
            // are not used.
            return NationalInstruments.VI.Dfir.TimestampRoundToNearestPrimitive.Create(null);
        }
        #endregion

        /// <summary>
        /// Node terminals property symbol that this class will use to ensure that the NodeTerminals have the correct references
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TimestampRoundToNearest>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
