/*
 * Holds three visual settings for a constant literal docked to a border node: its size before
 * docking, its label position and whether its label is shown. Each setting is registered as a
 * static property symbol with a serializer and a default, so it can be persisted and reached by
 * name. Each setter records the old and new values with the transaction recruiter, so undo and
 * redo can restore the field. Instances are built only through the parser factory Create, which
 * runs Initialize after the private constructor.
 */
namespace NationalInstruments.MocCommon.SourceModel
{
    using System.Xml.Linq;
    using NationalInstruments.Composition;
    using NationalInstruments.Core;
    using NationalInstruments.DataTypes;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.PanelCommon.SourceModel;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Envoys;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// DockedConstantBehaviorFacade provides behavior and state information only for a Constant literal
    /// that has been docked to the Border Node of a structure, flat sequence or the For Loop.
    /// </summary>
    public class DockedConstantBehavior : Element, IModelFacade
    {
        /// <summary>
        /// Used both as the XML element name in the MocCommon namespace and as the value Facade
        /// returns, so changing it changes both the persisted name and the facade name.
        /// </summary>
        private const string ElementName = "DockedConstantFacade";
        /// <summary>
        /// These names are passed both to ExposeStaticProperty and to EnlistPropertyItem, which
        /// keeps each property symbol and its transaction item under the same name.
        /// </summary>
        private static readonly string UndockedSizeName = "UndockedSize";
        private static readonly string LabelPositionName = "LabelPosition";
        private static readonly string LabelVisibleName = "LabelVisible";
        /// <summary>
        /// The setter lambda casts the boxed value to LabelPosition, so the value passed in must be
        /// of that enum type; the default of LabelPosition.Default matches what the constructor
        /// assigns.
        /// </summary>
        public static readonly PropertySymbol LabelPositionSymbol = ExposeStaticProperty<DockedConstantBehavior>(
            LabelPositionName,
            o => o.LabelPosition,
            (o, val) => o.LabelPosition = (LabelPosition)val,
            PropertySerializers.CreateEnumSerializer<LabelPosition>(),
            LabelPosition.Default);

        /// <summary>
        /// The default of SMSize.Empty matches the constructor's initial value for the undocked
        /// size.
        /// </summary>
        public static readonly PropertySymbol UndockedSizeSymbol = ExposeStaticProperty<DockedConstantBehavior>(
            DockedConstantBehavior.UndockedSizeName,
            o => o.UndockedSize,
            (o, val) => o.UndockedSize = (SMSize)val,
            PropertySerializers.SMSizeSerializer,
            SMSize.Empty);

        public static readonly PropertySymbol LabelVisibleSymbol = ExposeStaticProperty<DockedConstantBehavior>(
            LabelVisibleName,
            o => o.LabelVisible,
            (o, val) => o.LabelVisible = (bool)val,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// The constructor gives these backing fields the same values as the symbol defaults, so a
        /// new element starts in its default state.
        /// </summary>
        private SMSize _undockedSize;
        private LabelPosition _labelPosition;
        private bool _labelVisible;

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, XmlNamespaces.MocCommon);
            }
        }

        /// <summary>
        /// The constructor is private, so this factory is the way to obtain an instance, and
        /// Initialize always runs on the new element before it is returned.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static DockedConstantBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new DockedConstantBehavior();
            result.Initialize(elementCreateInfo);
            return result;
        }

        private DockedConstantBehavior()
        {
            _undockedSize = SMSize.Empty;
            _labelPosition = LabelPosition.Default;
            _labelVisible = false;
        } // end DockedConstantBehavior

        /// <summary>
        /// Gets the facade name
        /// </summary>
        public string Facade
        {
            get { return ElementName; }
        } // end Facade

        /// <summary>
        /// Gets/sets the whether the data type label is to be displayed and its position.
        /// </summary>
        public LabelPosition LabelPosition
        {
            get { return _labelPosition; }
            set
            {
                // Nothing is enlisted when the value is unchanged; for example, assigning
                // LabelPosition.Default when it is already Default records no transaction item.
                if (_labelPosition != value)
                {
                    // The field is assigned before enlisting, and the undo lambda writes the field
                    // directly rather than calling the setter, so restoring a value does not
                    // enlist a new item.
                    var oldValue = _labelPosition;
                    _labelPosition = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        LabelPositionName,
                        oldValue,
                        _labelPosition,
                        (v, r) => _labelPosition = v,
                        TransactionHints.Visual);
                }
            }
        } // end LabelPosition

        /// <summary>
        /// Gets/sets if the data type label is visible
        /// </summary>
        public bool LabelVisible
        {
            get { return _labelVisible; }
            set
            {
                // Same pattern as LabelPosition: skip equal values, assign, then enlist with a
                // lambda that writes only the field.
                if (_labelVisible != value)
                {
                    var oldValue = _labelVisible;
                    _labelVisible = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        LabelVisibleName,
                        oldValue,
                        _labelVisible,
                        (v, r) => _labelVisible = v,
                        TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Gets/sets the size of the constant control and glyph before getting docked to the border node.
        /// </summary>
        public SMSize UndockedSize
        {
            get { return _undockedSize; }
            set
            {
                // SMSize values are compared with !=, so setting an equal size records no
                // transaction item.
                if (_undockedSize != value)
                {
                    var oldValue = _undockedSize;
                    _undockedSize = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        UndockedSizeName,
                        oldValue,
                        _undockedSize,
                        (v, r) => _undockedSize = v,
                        TransactionHints.Visual);
                }
            }
        } // end UndockedSize

        /// <inheritdoc/>
        protected override TransactionHints GetTransactionHintsForOwnerChange(Element newOwner)
        {
            // Moving this element to a new owner is reported with the Visual transaction hint, the
            // same hint its three property setters use.
            return TransactionHints.Visual;
        }
    } // end DockedConstantBehavior
} // end namespace
