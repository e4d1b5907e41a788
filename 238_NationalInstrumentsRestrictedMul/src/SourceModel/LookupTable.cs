using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using DocumentModel = NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using Dfir = NationalInstruments.Dfir;
using SourceModel = NationalInstruments.SourceModel;
using NationalInstruments.Restricted.MultirateDiagram.Resources;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    /// Type declaration for 'LookupTable'.
    /// </summary>
    public class LookupTable : BaseNode, IDataTypeReferenceOwner, IDspNodeDfirGenerator
    {
        private const string AddressTerminalId = "address";
        private const string ValueTerminalId = "value";
        private const string DataTypePropertyName = "DataType";
        /// <summary>
        /// ElementName and XmlNamespace feed both the Create parser attribute and XmlElementName,
        /// so changing either stops saved tables from being read back.
        /// </summary>
        private const string XmlNamespace = "http://www.vendor.example/LabVIEW.DspDiagram";

        /// <summary>
        /// The xml element name
        /// </summary>
        public const string ElementName = "LookupTable";

        /// <summary>
        /// Default constructor
        /// </summary>
        public LookupTable()
        {
            AddressTerminal = new NodeTerminal(
                Direction.Input,
                PFTypes.UInt32,
                AddressTerminalId);

            // The value terminal and the data initialization both start at DefaultDataType. The
            // DataType setter keeps them aligned after that.
            ValueTerminal = new NodeTerminal(
                Direction.Output,
                DefaultDataType,
                ValueTerminalId);

            _dataInitialization = new DataInitialization
                {
                    FixedSize = true,
                    DataType = DefaultDataType,
                    MaxSizeInBytes = 9011200
                };
        }

        /// <summary>
        /// This method allows us to instantiate a specific element given
        /// creation information such as an Xml element and its parents.
        /// It is and error to call this method twice.
        /// </summary>
        /// <param name="elementCreateInfo">Construction information.</param>
        /// <returns>The newly constructed and initialized element.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespace)]
        public static LookupTable Create(IElementCreateInfo elementCreateInfo)
        {
            var element = new LookupTable();
            element.Init(elementCreateInfo);
            return element;
        }

        #region Overrides of Element

        /// <summary>
        /// Build an Xml element for this node.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlNamespace); }
        }

        /// <summary>
        /// The child elements of this node: the terminals and the data initialization.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The data initialization is yielded as an element so it is saved and parsed as a
                // child alongside the two terminals.
                yield return AddressTerminal;
                yield return ValueTerminal;
                yield return _dataInitialization.AsElement;
            }
        }

        #endregion

        #region Overrides of BaseNode

        /// <summary>
        /// Updates the data initialization reference when a component is parsed.
        /// </summary>
        /// <param name="component">The element that is being added.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Passed by ref so a parsed data initialization can replace the one created by the
            // constructor.
            UpdateDataInitializationReference(component, ref _dataInitialization);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Address
        /// </summary>
        public NodeTerminal AddressTerminal { get; private set; }

        /// <summary>
        /// Value
        /// </summary>
        public NodeTerminal ValueTerminal { get; private set; }

        /// <summary>
        /// The type for the value terminal of this element.
        /// </summary>
        public ValriTor DataType
        {
            get { return ValueTerminal.DataType; }
            set
            {
                // Captured before the terminal changes, because DataType is read from the
                // terminal.
                ValriTor oldType = DataType;
                if (value != DataType)
                {
                    ValueTerminal.DataType = value;
                    _dataInitialization.DataType = DataType;

                    // The transaction callback reapplies the type only to the data initialization.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        SharedPropertyNames.DataTypePropertyName,
                        oldType,
                        value,
                        (type, reason) => _dataInitialization.DataType = type,
                        TransactionHints.Semantic);
                    OnPropertyChanged(SharedPropertyNames.DataTypePropertyName);
                }
                else if (value != _dataInitialization.DataType)
                {
                    // The terminal already has this type but the data initialization does not. It
                    // is realigned without a transaction or change notification.
                    _dataInitialization.DataType = DataType;
                }
            }
        }

        private IDataInitialization _dataInitialization;

        /// <summary>
        /// The data initialization is with the lookup table
        /// </summary>
        public NationalInstruments.Restricted.MultirateDiagram.Interfaces.DocumentModel.IDataInitialization DataInitialization
        {
            get { return _dataInitialization; }
            // Assigning here does not realign DataType with the new data initialization.
            set { _dataInitialization = value; }
        }

        #endregion
        /// <summary>The default data type</summary>
        public static ValriTor DefaultDataType { get { return PFTypes.Int16; } }
        #region View/Profile from document type

        /// <summary>
        /// Get the terminal size for the classic view.
        /// </summary>
        protected override TerminalSize IconViewTerminalSize { get { return TerminalSize.Small; } }

        /// <summary>
        /// Get the width for the classic view.
        /// </summary>
        protected override float IconViewWidth { get { return 30f; } }
        /// <summary>
        /// Get the height for the classic view.
        /// </summary>
        protected override float IconViewHeight { get { return 30f; } }
        #endregion
        #region IDfirNodeGenerator support

        /// <summary>
        /// Instantiates a DFIR 'LookupTable' node that is structurally identical to the
        /// element tree that owns this node.
        /// </summary>
        /// <param name="owningDiagram">The DFIR diagram that will contain the DFIR node generate here.</param>
        /// <returns> A DFIR Node whose Type is <see cref="NationalInstruments.Restricted.MultirateDiagram.Dfir.Core.LookupTableNode">NationalInstruments.Restricted.MultirateDiagram.Dfir.Core.LookupTableNode</see>.</returns>
        public NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // Table contents are read from the current data initialization, typed by the value
            // terminal's DataType.
            LookupTableNode dfir = LookupTableNode.Create(owningDiagram, DataType, new ParsedDataValues(DataInitialization));
            dfir.InitializeActorAttributes(this, 2, 1);
            return dfir;
        }
        #endregion
        #region IDataTypeReferenceOwner Members

        /// <summary>
        /// Set a owned data type identified by a <see cref="PropertySymbol" />.
        /// </summary>
        /// <param name="dataType">Type of the data.</param>
        /// <param name="symbol">The symbol.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // There is only one owned type, so the symbol is not used.
            this.DataType = dataType;
        }

        /// <summary>
        /// Get the owned data type identified by a <see cref="PropertySymbol" />.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        /// <returns>Whatever the getter returns</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DataType;
        }


        #endregion

        /// <summary>
        /// DataType <see cref="NationalInstruments.DynamicProperties.PropertySymbol"/>.
        /// Use <see cref="LookupTable.DataType" /> to set the value.
        /// </summary>
        public static readonly PropertySymbol DataTypePropertySymbol =
            Element.ExposeStaticProperty<LookupTable>(
            DataTypePropertyName,
            obj => (object)obj.DataType,
            (obj, value) => obj.DataType = (ValriTor)value,
            PropertySerializers.DataTypeSerializer,
            DefaultDataType);
    }
}
