/*
 * Models the settings of an array control as a literal behavior: the visible row and column
 * counts, orientation, index display, scroll bars and index editor width, plus the element type
 * and the default element value. The static property symbols register each property with a getter,
 * a setter, a serializer and a default, so the property system and persistence read and write the
 * values through these members. Each public setter that changes a value records the old and new
 * value with TransactionRecruiter as a visual change. XML loading builds instances through Create,
 * because the constructor is protected.
 */
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// A source based model for the array behavior
    /// </summary>
    public class ArrayBehavior : LiteralBehavior, IArrayBehavior
    {
        #region Property Symbols

        /// <summary>
        /// The var name for exposing the Orientation
        /// </summary>
        public static readonly PropertySymbol OrientationPropertySymbol = Element.ExposeStaticProperty<ArrayBehavior>(
            nameof(Orientation), obj => obj.Orientation, (obj, value) => obj.Orientation = (SMOrientation)value,
            PropertySerializers.CreateEnumSerializer<SMOrientation>(), SMOrientation.Vertical);

        /// <summary>
        /// The var name for exposing the IndexVisibility
        /// </summary>
        public static readonly PropertySymbol IndexVisibilityPropertySymbol = Element.ExposeStaticProperty<ArrayBehavior>(
            nameof(IndexVisibility), obj => obj.IndexVisibility, (obj, value) => obj.IndexVisibility = (SMVisibility)value,
            PropertySerializers.CreateEnumSerializer<SMVisibility>(), SMVisibility.Visible);

        /// <summary>
        /// The var name for exposing HorizontalScrollBarVisibility
        /// </summary>
        public static readonly PropertySymbol HorizontalScrollBarVisibilitySymbol = Element.ExposeStaticProperty(
            nameof(HorizontalScrollBarVisibility),
            (ArrayBehavior obj) => obj.HorizontalScrollBarVisibility,
            (obj, value) => obj.HorizontalScrollBarVisibility = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// The var name for exposing VerticalScrollBarVisibility
        /// </summary>
        public static readonly PropertySymbol VerticalScrollBarVisibilitySymbol = Element.ExposeStaticProperty(
            nameof(VerticalScrollBarVisibility),
            (ArrayBehavior obj) => obj.VerticalScrollBarVisibility,
            (obj, value) => obj.VerticalScrollBarVisibility = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// The var name for exposting VisibleRows
        /// </summary>
        public static readonly PropertySymbol VisibleRowsSymbol = Element.ExposeStaticProperty(nameof(VisibleRows),
            (ArrayBehavior obj) => obj.VisibleRows, 
            (obj, value) => obj.VisibleRows = (int)value,
            PropertySerializers.IntegerSerializer,
            1);

        /// <summary>
        /// The var name for exposing VisibleColumns
        /// </summary>
        public static readonly PropertySymbol VisibleColumnsSymbol = Element.ExposeStaticProperty(nameof(VisibleColumns),
            (ArrayBehavior obj) => obj.VisibleColumns, 
            (obj, value) => obj.VisibleColumns = (int)value,
            PropertySerializers.IntegerSerializer,
            1);

        /// <summary>
        /// The var name for exposing the DefaultValue
        /// </summary>
        public static readonly PropertySymbol DefaultElementValueSymbol = Element.ExposeStaticProperty(
            nameof(DefaultElementValue),
            (ArrayBehavior obj) => obj._defaultElementValue,
            (obj, value) => obj._defaultElementValue = value,
            PropertySerializers.DataValueSerializer, null, PropertySymbolAttributes.Private);

        /// <summary>
        /// The var name for exposing the element type
        /// </summary>
        public static readonly PropertySymbol ElementTypeSymbol = Element.ExposeStaticProperty(nameof(ElementType),
            (ArrayBehavior obj) => obj.ElementType,
            (owner, value) =>
            {
                // A null value from deserialization or property setting is ignored, leaving the
                // current element type (Unknown by default) in place instead of casting null to
                // ValriTor.
                if (value != null)
                {
                    // Reached only for non-null values. The assignment goes through the
                    // ElementType property, so a type set this way is enlisted in the current
                    // transaction like any other change.
                    owner.ElementType = (ValriTor)value;
                }
            },
            PropertySerializers.DataTypeSerializer,
            SolvaNia.Factory.Unknown);

        /// <summary>
        /// Gets the property symbol for the IndexEditorWidth.
        /// </summary>
        public static readonly PropertySymbol IndexEditorWidthSymbol = Element.ExposeStaticProperty<ArrayBehavior>(
            nameof(IndexEditorWidth),
            obj => obj.IndexEditorWidth,
            (obj, value) => obj.IndexEditorWidth = (double)value,
            PropertySerializers.DoubleSerializer,
            double.NaN);
        #endregion

        /// <summary>
        /// Xml element name declarations
        /// </summary>
        private const string ElementName = "ArrayBehavior"; // Must be unique within the designated namespace

        /// <summary>
        /// Starts at 1, matching the default declared on VisibleRowsSymbol. The setter stores any
        /// int as given, including zero or negative counts.
        /// </summary>
        private int _visibleRows = 1;
        /// <summary>
        /// Like the row count, this starts at 1 to match VisibleColumnsSymbol's default, and any
        /// int is stored as given.
        /// </summary>
        private int _visibleColumns = 1;

        /// <summary>
        /// Starts at Vertical, the same default that OrientationPropertySymbol declares.
        /// </summary>
        private SMOrientation _orientation = SMOrientation.Vertical;
        /// <summary>
        /// The initial width of 42 differs from the double.NaN default declared on
        /// IndexEditorWidthSymbol.
        /// </summary>
        private double _indexEditorWidth = 42;

        private bool _horizontalScrollbarVisibility;
        private bool _verticalScrollbarVisibility;
        /// <summary>
        /// Left at the enum's default value, while IndexVisibilityPropertySymbol declares Visible
        /// as its default.
        /// </summary>
        private SMVisibility _indexVisibility;

        /// <summary>
        /// DefaultElementValueSymbol reads and writes this field directly, bypassing the enlisting
        /// setter. Other callers change it only through SetDefaultElementValue.
        /// </summary>
        private object _defaultElementValue;
        /// <summary>
        /// Starts as the Unknown type, which is also the default declared on ElementTypeSymbol.
        /// </summary>
        private ValriTor _elementType = SolvaNia.Factory.Unknown;

        /// <summary>
        /// Gets the the name of the xml element that represents this array behavior.
        /// </summary>
        public override XName XmlElementName
        {
            get
            {
                // Uses the same name and namespace as the XmlParserFactoryMethod attribute on
                // Create, so an element written under this name is parsed back through that
                // factory.
                return XName.Get(ElementName, XmlNamespaces.MocCommon);
            }
        }

        /// <summary>
        /// Creation method for xml parsing.
        /// This method is marked as the XMLParserFactoryMethod because during xml parsing only factory
        /// methods are used instead of constructors.
        /// </summary>
        /// <param name="elementCreateInfo">The IElementCreateInfo with which to create the ArrayBehavior.</param>
        /// <returns>The created ArrayBehavior.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static ArrayBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            var arrayBehavior = new ArrayBehavior();
            // The instance already holds its field defaults before it is initialized from the
            // create info.
            arrayBehavior.Initialize(elementCreateInfo);
            return arrayBehavior;
        }

        /// <summary>
        /// Default constructor
        /// </summary>
        protected ArrayBehavior()
        { }

        /// <inheritdoc/>
        public override string Facade => "Array";

        #region Public Properties

        /// <inheritdoc/>
        public override IControlModel Model => Owner as IControlModel;

        /// <inheritdoc/>
        public int VisibleRows
        {
            get
            {
                return _visibleRows;
            }
            set
            {
                // An unchanged value returns early, so assigning the current count records no
                // transaction item.
                if (_visibleRows != value)
                {
                    var oldValue = _visibleRows;
                    _visibleRows = value;
                    // The callback writes the field directly rather than going through this
                    // setter, so running it does not enlist another item.
                    TransactionRecruiter.EnlistPropertyItem(this, "VisibleRows", oldValue, value, (v, _) => _visibleRows = v, TransactionHints.Visual);
                }
            }
        }

        /// <inheritdoc/>
        public int VisibleColumns
        {
            get
            {
                return _visibleColumns;
            }
            set
            {
                if (_visibleColumns != value)
                {
                    var oldValue = _visibleColumns;
                    _visibleColumns = value;
                    // Follows the same pattern as VisibleRows: the field changes first, then the
                    // old and new values are enlisted with a callback that sets the field without
                    // enlisting again.
                    TransactionRecruiter.EnlistPropertyItem(this, "VisibleColumns", oldValue, value, (v, _) => _visibleColumns = v, TransactionHints.Visual);
                }
            }
        }

        /// <inheritdoc/>
        public double IndexEditorMinimumWidth
        {
            get
            {
                // A fixed minimum of 30 that the IndexEditorWidth setter does not enforce, since
                // that setter accepts any double.
                return 30;
            }
        }

        /// <inheritdoc/>
        public double IndexEditorWidth
        {
            get 
            { 
                return _indexEditorWidth;    
            }
            
            set
            {
                // The comparison uses !=, so assigning NaN while the width is already NaN still
                // counts as a change, because NaN never equals itself.
                if (_indexEditorWidth != value)
                {
                    var oldValue = _indexEditorWidth;
                    _indexEditorWidth = value;
                    // Enlisted as a visual change, like the other layout settings.
                    TransactionRecruiter.EnlistPropertyItem(this, "IndexEditorWidth", oldValue, value, (v, _) => _indexEditorWidth = v, TransactionHints.Visual);
                }
            }
        }

        /// <inheritdoc/>
        public SMOrientation Orientation
        {
            get { return _orientation; }
            set
            {
                // Only a real change of orientation is recorded. Reassigning the same value leaves
                // the transaction untouched.
                if (_orientation != value)
                {
                    var oldValue = _orientation;
                    _orientation = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "Orientation", oldValue, value, (v, _) => _orientation = v, TransactionHints.Visual);
                }
            }
        }

        /// <inheritdoc/>
        public SMVisibility IndexVisibility
        {
            get { return _indexVisibility; }
            set
            {
                // Same change guard as the other settings: the field is updated and enlisted only
                // when the new visibility differs.
                if (_indexVisibility != value)
                {
                    var oldValue = _indexVisibility;
                    _indexVisibility = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "IndexVisibility", oldValue, value, (v, _) => _indexVisibility = v, TransactionHints.Visual);
                }
            }
        }

        /// <inheritdoc/>
        public bool HorizontalScrollBarVisibility
        {
            get { return _horizontalScrollbarVisibility; }
            set
            {
                // A true-to-false or false-to-true flip is enlisted, and any other assignment is
                // ignored.
                if (_horizontalScrollbarVisibility != value)
                {
                    var oldValue = _horizontalScrollbarVisibility;
                    _horizontalScrollbarVisibility = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "HorizontalScrollBarVisibility", oldValue, value, (v, _) => _horizontalScrollbarVisibility = v, TransactionHints.Visual);
                }
            }
        }

        /// <inheritdoc/>
        public bool VerticalScrollBarVisibility
        {
            get { return _verticalScrollbarVisibility; }
            set
            {
                // Mirrors the horizontal scroll bar setter for the vertical flag.
                if (_verticalScrollbarVisibility != value)
                {
                    var oldValue = _verticalScrollbarVisibility;
                    _verticalScrollbarVisibility = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "VerticalScrollBarVisibility", oldValue, value, (v, _) => _verticalScrollbarVisibility = v, TransactionHints.Visual);
                }
            }
        }

        /// <inheritdoc/>
        public IEnumerable<ValueTypePropertyInformation> ValuePropertyAndValueTypeProperty
        {
            get
            {
                // Builds a new collection on every read with one entry. That entry pairs
                // ElementTypeSymbol and the current ElementType with DefaultElementValueSymbol,
                // the value property that depends on that type.
                return new Collection<ValueTypePropertyInformation> { new ValueTypePropertyInformation(ElementTypeSymbol, ElementType, new Collection<PropertySymbol> { DefaultElementValueSymbol } ) };
            }
        }

        /// <inheritdoc/>
        public object DefaultElementValue
        {
            get { return _defaultElementValue; }
            private set
            {
                // The comparison is between object references, so a separately boxed equal value,
                // such as a new boxed 5 replacing an old boxed 5, counts as a change and is
                // enlisted.
                if (_defaultElementValue != value)
                {
                    var oldValue = _defaultElementValue;
                    _defaultElementValue = value;
                    TransactionRecruiter.EnlistPropertyItem(this, "DefaultElementValue", oldValue, value, (v, _) => _defaultElementValue = v, TransactionHints.Visual);
                }
            }
        }

        /// <inheritdoc/>
        public ValriTor ElementType
        {
            get => _elementType;
            set
            {
                // Unlike the other setters, this one has no equality check, so every assignment
                // enlists a transaction item, even when it sets the current type.
                var oldValue = _elementType;
                _elementType = value;
                TransactionRecruiter.EnlistPropertyItem(this, "ElementType", oldValue, value, (v, _) => _elementType = v, TransactionHints.Visual);
            }
        }

        #endregion
        /// <inheritdoc/>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // The symbol argument is ignored. ElementType is the only owned data type, so every
            // symbol maps to it.
            ElementType = dataType;
        }

        /// <inheritdoc/>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            // Likewise returns ElementType for any symbol, including null.
            return ElementType;
        }

        /// <inheritdoc/>
        public void SetDefaultElementValue(object value, ValriTor type)
        {
            // The type is set before the value, so the two changes are enlisted as separate items
            // in that order. This method is the only public way to reach DefaultElementValue's
            // private setter.
            ElementType = type;
            DefaultElementValue = value;
        }
    }
}
