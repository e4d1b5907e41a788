using System.Collections.Generic;

using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.SourceModel.Persistence;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// Extracts the bit range between LeastSignificantBit and MostSignificantBit. Both setters keep
    /// MostSignificantBit &gt;= LeastSignificantBit.
    /// </summary>
    public class BitSlice : BaseNode, IDspNodeDfirGenerator
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public BitSlice()
        {
            // Input and output both start as signed 16-bit fixed point.
            InputTerminal  = new NodeTerminal(Direction.Input, PFTypes.Factory.MakeFixedPoint(true, 16, 0), InputTerminalId);
            OutputTerminal = new NodeTerminal(Direction.Output, PFTypes.Factory.MakeFixedPoint(true, 16, 0), OutputTerminalId);
            // Both defaults are 0, which satisfies MostSignificantBit >= LeastSignificantBit. From
            // here, any valid stored pair loads correctly in either property order.
            _leastSignificantBit  = new TransactedProperty<uint>(this, LeastSignificantBitPropertyName, DefaultLeastSignificantBit);
            _mostSignificantBit = new TransactedProperty<uint>(this, MostSignificantBitPropertyName, DefaultMostSignificantBit);
        }

        #region Serialization

        /// <summary>
        /// Element Name.
        /// </summary>
        private const string ElementName = "BitSlice";

        /// <summary>
        /// Accesses the parser factory method.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static BitSlice Create(IElementCreateInfo elementCreateInfo)
        {
            var bitSlice = new BitSlice();
            bitSlice.Init(elementCreateInfo);
            return bitSlice;
        }

        /// <summary>
        /// Gets the XmlElementName for this element.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(BitSlice.ElementName, Constants.DspDiagramDocument.Namespace);
            }
        }
        #endregion
        #region Node Methods
        /// <summary>
        /// Gets a collection of child elements of this element
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                yield return InputTerminal;
                yield return OutputTerminal;
            }
        }
        #endregion
        #region Properties

        /// <summary>
        /// Gets or sets the least significant bit
        /// </summary>
        public uint LeastSignificantBit
        {
            get
            {
                return _leastSignificantBit.Value;
            }
            set
            {
                _leastSignificantBit.Value = value;
                
                // Raising the LSB above the MSB drags the MSB up with it. For example, with LSB 0
                // and MSB 3, setting LSB to 5 leaves both at 5.
                if (_mostSignificantBit.Value < _leastSignificantBit.Value)
                {
                    _mostSignificantBit.Value = _leastSignificantBit.Value;
                }
            }
        }

        /// <summary>
        /// Gets or sets the most significant bit
        /// </summary>
        public uint MostSignificantBit
        {
            get
            {
                return _mostSignificantBit.Value;
            }
            set
            {
                _mostSignificantBit.Value = value;
                // Lowering the MSB below the LSB pulls the LSB down with it. For example, with LSB
                // 4 and MSB 7, setting MSB to 2 leaves both at 2.
                if (_mostSignificantBit.Value < _leastSignificantBit.Value)
                {
                    _leastSignificantBit.Value = _mostSignificantBit.Value;
                }
            }
        }

        /// <summary>
        /// Gets the input terminal
        /// </summary>
        public NodeTerminal InputTerminal
        {
            get;
        }

        /// <summary>
        /// Gets the output terminal
        /// </summary>
        public NodeTerminal OutputTerminal
        {
            get;
        }

        /// <summary>
        /// The propertysymbol used to expose the LeastSignificantBit Property to VIM
        /// </summary>
        public static readonly PropertySymbol LeastSignificantBitPropertySymbol =
            ExposeStaticProperty<BitSlice>(LeastSignificantBitPropertyName,
                                           obj => obj.LeastSignificantBit,
                                           (obj, value) => obj.LeastSignificantBit = (uint)value,
                                           PropertySerializers.UnsignedIntegerSerializer,
                                           DefaultLeastSignificantBit);

        /// <summary>
        /// The propertysymbol used to expose the MostSignificantBit Property to VIM
        /// </summary>
        public static readonly PropertySymbol MostSignificantBitPropertySymbol =
            ExposeStaticProperty<BitSlice>(MostSignificantBitPropertyName,
                                           obj => obj.MostSignificantBit,
                                           (obj, value) => obj.MostSignificantBit = (uint)value,
                                           PropertySerializers.UnsignedIntegerSerializer,
                                           DefaultMostSignificantBit);

        /// <summary>
        /// Input terminal id.
        /// </summary>
        private const string InputTerminalId = "x";
        
        /// <summary>
        /// Output terminal id.
        /// </summary>
        private const string OutputTerminalId = "bits";

        /// <summary>
        /// Property name of the least significant bit property.
        /// </summary>
        private const string LeastSignificantBitPropertyName = "LeastSignificantBit";

        /// <summary>
        /// Property name of the most significant bit property.
        /// </summary>
        private const string MostSignificantBitPropertyName = "MostSignificantBit";

        /// <summary>
        /// Backing field for the LeastSignificantBit property
        /// </summary>
        private readonly TransactedProperty<uint> _leastSignificantBit;
        
        /// <summary>
        /// Backing field for the MostSignificantBit property
        /// </summary>
        private readonly TransactedProperty<uint> _mostSignificantBit;

        /// <summary>
        /// Default value for the least signficant bit.
        /// </summary>
        public const uint DefaultLeastSignificantBit = 0;

        /// <summary>
        /// Default value for the most signficant bit.
        /// </summary>
        public const uint DefaultMostSignificantBit = 0;
        #endregion
        #region Dfir Generation

        /// <summary>
        /// Creates the right node for the term
        /// </summary>
        /// <param name="owningDiagram">The owning diagram which will own the node</param>
        public NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // Because of the setters' invariant, the MSB passed here is never below the LSB.
            // Neither value is checked against the width of the input type.
            return BitSliceNode.Create(owningDiagram, LeastSignificantBit, MostSignificantBit);
        }
        #endregion
    }
}
