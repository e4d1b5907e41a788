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
    /// Performs an increment operation on a timestamp input
    /// </summary>
    [ExportOverloadInformation("NI:Increment")]
    public sealed class TimestampIncrement : TimestampUnaryOperation, IDfirBuilderNodeProvider
    {
        private const string ElementName = "TimestampIncrement";

        #region Construction / Creation
        /// <summary>
        /// Passes the element name with the input label "x" and the output label "x+1" to the
        /// shared unary base.
        /// </summary>
        private TimestampIncrement() :
            base("TimestampIncrement", "x", "x+1") { }

        /// <summary>
        /// Factory method to create a TimestampIncrement from an element creation info
        /// </summary>
        /// <param name="elementCreateInfo">the element create info to load</param>
        /// <returns>the TimestampIncrement</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static TimestampIncrement Create(IElementCreateInfo elementCreateInfo)
        {
            // Parsed elements go through Initialize like new ones, so both paths end up with the
            // same setup.
            var element = new TimestampIncrement();
            element.Initialize(elementCreateInfo);

            return element;
        }
        #endregion

        #region Compilation
        /// <inheritdoc />
        public NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // Compiles to the timestamp increment primitive; the terminal info and helper are not
            // used.
            return NationalInstruments.VI.Dfir.TimestampIncrementPrimitive.Create(null);
        }
        #endregion

        /// <summary>
        /// Node terminals property symbol that this class will use to ensure that the NodeTerminals have the correct references
        /// </summary>
        public static readonly PropertySymbol NodeTerminalsPropertySymbol = ExposeFixedNodeTerminalsProperty<TimestampIncrement>(PropertySerializers.NodeTerminalsConnectedFixedReferenceSerializer);
    }
}
