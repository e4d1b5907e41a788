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
    /// Returns the largest integer less than or equal to x
    /// </summary>
    [ExportOverloadInformation("NI:RoundTowardNegativeInfinity")]
    public sealed class TimestampRoundTowardNegativeInfinity : TimestampUnaryOperation, IDfirBuilderNodeProvider
    {
        private const string ElementName = "TimestampRoundTowardNegativeInfinity";

        #region Construction / Creation
        /// <summary>
        /// The output label states the floor rule, so for example x = 2.7 gives 2 and x = -2.3
        /// gives -3.
        /// </summary>
        private TimestampRoundTowardNegativeInfinity() :
            base("TimestampRoundTowardNegativeInfinity", "x", "floor(x): largest int <= x") { }

        /// <summary>
        /// Factory method to create a TimestampRoundTowardNegativeInfinity from an element creation info
        /// </summary>
        /// <param name="elementCreateInfo">the element create info to load</param>
        /// <returns>the TimestampRoundTowardNegativeInfinity</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static TimestampRoundTowardNegativeInfinity Create(IElementCreateInfo elementCreateInfo)
        {
            // Parsed elements go through Initialize like new ones, so both paths end up with the
            // same setup.
            var element = new TimestampRoundTowardNegativeInfinity();
            element.Initialize(elementCreateInfo);

            return element;
        }
        #endregion

        #region Compilation
        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Compiles to the round-toward-negative-infinity primitive; the terminal info and
            // helper are not used.
            return NationalInstruments.VI.Dfir.TimestampRoundTowardNegativeInfinityPrimitive.Create(null);
        }
        #endregion

        /// <summary>
        /// Node terminals property symbol that this class will use to ensure that the NodeTerminals have the correct references
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TimestampRoundTowardNegativeInfinity>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
