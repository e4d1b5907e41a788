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
    /// Returns the smallest integer greater than or equal to x
    /// </summary>
    [ExportOverloadInformation("NI:RoundTowardPositiveInfinity")]
    public sealed class TimestampRoundTowardPositiveInfinity : TimestampUnaryOperation, IDfirBuilderNodeProvider
    {
        private const string ElementName = "TimestampRoundTowardPositiveInfinity";

        #region Construction / Creation
        /// <summary>
        /// The output label states the ceiling rule, so for example x = 2.3 gives 3 and x = -2.7
        /// gives -2.
        /// </summary>
        private TimestampRoundTowardPositiveInfinity() :
            base("TimestampRoundTowardPositiveInfinity", "x", "ceil(x): smallest int >= x") { }

        /// <summary>
        /// Factory method to create a TimestampRoundTowardPositiveInfinity from an element creation info
        /// </summary>
        /// <param name="elementCreateInfo">the element create info to load</param>
        /// <returns>the TimestampRoundTowardPositiveInfinity</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static TimestampRoundTowardPositiveInfinity Create(IElementCreateInfo elementCreateInfo)
        {
            // Parsed elements go through Initialize like new ones, so both paths end up with the
            // same setup.
            var element = new TimestampRoundTowardPositiveInfinity();
            element.Initialize(elementCreateInfo);

            return element;
        }
        #endregion

        #region Compilation
        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Compiles to the round-toward-positive-infinity primitive; the terminal info and
            // helper are not used.
            return NationalInstruments.VI.Dfir.TimestampRoundTowardPositiveInfinityPrimitive.Create(null);
        }
        #endregion

        /// <summary>
        /// Node terminals property symbol that this class will use to ensure that the NodeTerminals have the correct references
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TimestampRoundTowardPositiveInfinity>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
