namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    using NationalInstruments.Core;
    using System.Collections.Generic;
    using System.Xml.Linq;
    
    using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
    
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;
    using Dfir = NationalInstruments.Dfir;
    using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using Constants = NationalInstruments.Restricted.MultirateDiagram.Constants;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using IElement = NationalInstruments.SourceModel.Element;
using DataType = NationalInstruments.DataTypes.PFTypes;
    /// <summary>
    /// Converts a scalar stream to a fixed-length 1-D array.
    /// </summary>
    public class StreamToArray : BaseNode, IDspNodeDfirGenerator, IMultipleRateNode
    {
    #region Declarations

        private const string ElementName = "StreamToArray";

        private const string StreamTerminalId = "stream";
        private const string ArrayTerminalId = "array";
        private const string ArrayLengthPropertyName = "ArrayLength";

        /// <summary>
        /// The default length of the constructed array.
        /// </summary>
        public const uint DefaultArrayLength = 2u;

        /// <summary>Property symbol for ArrayLength property.</summary>
        public static readonly PropertySymbol ArrayLengthPropertySymbol = ExposeStaticProperty<StreamToArray>(
            ArrayLengthPropertyName,
            obj => obj.ArrayLength,
            (obj, value) => obj.ArrayLength = (uint)value,
            PropertySerializers.UnsignedIntegerSerializer,
            DefaultArrayLength);

#endregion

    #region Fields

        readonly NodeTerminal _streamTerminal;
        /// <summary>
        /// Not readonly, because AddParsedComponent replaces it with the terminal read from the
        /// file.
        /// </summary>
        ConfigurableTerminal _arrayTerminal;
        readonly TransactedProperty<uint> _arrayLength;

    #endregion

    #region Constructors

        /// <summary>
        /// Creates a new instance of StreamToArray.
        /// </summary>
        public StreamToArray()
        {
            _streamTerminal = new NodeTerminal(Direction.Input, DataType.Double, StreamTerminalId);
            _arrayTerminal = new ConfigurableTerminal(Direction.Output, DataType.Double, ArrayTerminalId);
            // The initial value skips ModelHelpers.CoerceStreamLength.
            _arrayLength = new TransactedProperty<uint>(this, ArrayLengthPropertyName, DefaultArrayLength);
        }
        
    #endregion

    #region Xml Parse

        /// <summary>Element factory method for StreamToArray.</summary>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static StreamToArray CreateStreamToArray(IElementCreateInfo elementCreateInfo)
        {
            StreamToArray StreamToArray = new StreamToArray();
            StreamToArray.Init(elementCreateInfo);
            return StreamToArray;
        }

#endregion

    #region IElement

        /// <summary>
        /// Gets the XName of the IElement element to be serialized.
        /// </summary>
        /// <value>The XName of the element to be serialized.</value>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, Constants.DspDiagramDocument.Namespace);
            }
        }

        /// <summary>
        /// The length of the array to be constructed.
        /// </summary>
        public uint ArrayLength
        {
            get
            {
                return _arrayLength.Value;
            }

            set
            {
                // Coerced with the same rule as the other stream lengths.
                _arrayLength.Value = ModelHelpers.CoerceStreamLength(value);
            }
        }

    #endregion

    #region IDspNodeDfirGenerator

        // This method does not cause transactions.
        /// <summary>
        /// Implements the IDspNodeDfirGenerator's CreateDfir method to create a StreamToArrayNode.
        /// </summary>
        /// <param name="owningDiagram">The Dfir diagram.</param>
        /// <returns>The new StreamToArrayNode.</returns>
        public Dfir.Node CreateDfir(Dfir.Diagram owningDiagram)
        {
            // ArrayLength is also passed as two int arguments to the attribute setup, which the
            // other nodes here do not do.
            StreamToArrayNode streamToArrayNode = StreamToArrayNode.Create(owningDiagram, ArrayLength);
            DspDiagramDfirUtilities.InitializeActorAttributes(streamToArrayNode, this, (int)ArrayLength, (int)ArrayLength);
            return streamToArrayNode;
        }
    #endregion

    #region Components

        /// <summary>
        /// Gets the constituent elements of this element.
        /// </summary>
        /// <value>The constituent elements of this element.</value>
        public override IEnumerable<IElement> Components
        {
            get
            {
                yield return _streamTerminal;
                yield return _arrayTerminal;
            }
        }

    #endregion

    #region Internal

        /// <summary>
        /// Updates the array terminal reference from the parsed <paramref name="component"/>.
        /// </summary>
        /// <param name="component">The parsed component.</param>
        protected override void AddParsedComponent(IElement component)
        {
            // Only the array terminal is refreshed from parsed components; the stream terminal
            // stays the instance made in the constructor.
            UpdateConfigurableTerminalReference(component, ref _arrayTerminal);
        }

#endregion

    #region BaseNode

        protected override float IconViewWidth
        {
            get
            {
                return 30f;
            }
        }

        protected override float IconViewHeight
        {
            get
            {
                return 20f;
            }
        }
    #endregion

    #region IMultipleRateNode

        /// <summary>
        /// Returns the number of tokens which pass through the given terminal of
        /// this node.
        /// </summary>
        /// <param name="nodeTerminal">The terminal of this node.</param>
        /// <returns>The number of tokens associated with this node terminal.</returns>
        public uint TokenCountForTerminal(NodeTerminal nodeTerminal)
        {
            // Every input takes ArrayLength scalars and every output gives one array per firing;
            // with length 4, 4 tokens go in and 1 comes out.
            return (nodeTerminal.Direction == Direction.Input)
                ? ArrayLength
                : 1u;
        }

    #endregion

    }
}
