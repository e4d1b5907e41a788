using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using NationalInstruments.Compiler;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Ring behavior for a string or integer enumeration.
    /// </summary>
    public class RingBehavior : LiteralBehavior, IRingBehavior, INumericModel, IRingSelectorModel
    {
        /// <summary>
        /// Holds the ring's items; built with this behaviour as owner, so added components are
        /// parented to it and appear through Components.
        /// </summary>
        private readonly OwnerComponentCollection _components;
        private bool _allowNonSequentialValues;
        private bool _allowUndefinedValueEntry;
        private const string ElementName = "RingBehavior";

        /// <summary>
        /// Parses the element
        /// </summary>
        /// <param name="elementCreateInfo"></param>
        /// <returns></returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static RingBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            // Persistence entry point: the parser calls this for the registered element name, and
            // Initialize applies the create info before the element is used.
            var behavior = new RingBehavior();
            behavior.Initialize(elementCreateInfo);
            return behavior;
        }

        /// <summary>
        /// Returns the element name to use for serialization.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, XmlNamespaces.MocCommon);

        
        /// <summary>
        /// Static property symbol for the AllowNonSequentialValues property.
        /// </summary>
        public static readonly PropertySymbol AllowNonSequentialValuesPropertySymbol =
            ExposeStaticProperty<RingBehavior>(
                nameof(AllowNonSequentialValues),
                obj => obj.AllowNonSequentialValues, (obj, value) => obj.AllowNonSequentialValues = (bool)value,
                PropertySerializers.BooleanSerializer, false);


        /// <summary>
        /// Static property symbol for the AllowUndefinedValueEntry property.
        /// </summary>
        public static readonly PropertySymbol AllowUndefinedValueEntryPropertySymbol =
            ExposeStaticProperty<RingBehavior>(
                nameof(AllowUndefinedValueEntry),
                obj => obj.AllowUndefinedValueEntry, (obj, value) => obj.AllowUndefinedValueEntry = (bool)value,
                PropertySerializers.BooleanSerializer, false);

        
        /// <summary>
        /// Static property symbol for the ValueFormatter property.
        /// </summary>
        public static readonly PropertySymbol ValueFormatterPropertySymbol =
            ExposeStaticProperty<RingBehavior>(
                nameof(ValueFormatter),
                obj => obj.ValueFormatter, (obj, value) => obj.ValueFormatter = (string)value,
                PropertySerializers.StringSerializer, string.Empty);
        /// <summary>
        /// Starts with the full default LV formatter, while the property symbol reports an empty
        /// default; NumericValueFormatter falls back to the default formatter when the text does
        /// not parse.
        /// </summary>
        private string _valueFormatter = ValueFormatterConverter.LVFormatterPrefix + ValueFormatterConverter.DefaultLVFormatterSuffix;

        #region Construction and destruction

        /// <summary>
        /// Constructor
        /// </summary>
        protected RingBehavior()
        {
            // Created here rather than at the field so the collection can be given this instance
            // as its owner.
            _components = new OwnerComponentCollection(this);
        }

        #endregion

        #region Public Overrides

        /// <summary>
        /// String facade
        /// </summary>
        public override string Facade => "Ring";

        /// <summary>
        /// Must be false since items are always added from the data type definition
        /// </summary>
        public bool HasFixedValuesAndNames => false;

        /// <summary>
        /// Gets the owning literal model
        /// </summary>
        public ILiteralModel OwningLiteral => Owner as ILiteralModel;

        /// <summary>
        /// Gets components.
        /// </summary>
        public override IEnumerable<Element> Components => _components;

        /// <summary>
        /// Add component to the ringbehavior
        /// </summary>
        /// <param name="info"></param>
        /// <remarks>This is used for persistence</remarks>
        public void AddRingConstantInfo(RingConstantInfo info)
        {
            // Goes through AddComponent rather than the collection directly, so loading from a
            // file uses the base element's component path.
            AddComponent(info);
        }


        /// <summary>
        /// Uses a factory to create a selector component
        /// </summary>
        /// <returns>The selector component</returns>
        public ISelectorInfoModel CreateInfoModel()
        {
            // RingConstantInfo is the only valid component type that can be owned by RingBehavior.
            return RingConstantInfo.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Gets or sets whether this model supports rendering with non-sequential values. Setting it to true will cause all non-sequential 
        /// items to be rendered; setting it to false will cause all non-sequential items not to be rendered.
        /// </summary>
        public bool AllowNonSequentialValues
        {
            get => _allowNonSequentialValues;
            set
            {
                // The old value is kept so the transaction can restore it on undo; the item is
                // enlisted even when the value did not change.
                bool allowNonSequentialValues = _allowNonSequentialValues;
                _allowNonSequentialValues = value;
                // The undo action writes the field directly, so undo and redo do not enlist a
                // second transaction item.
                TransactionRecruiter.EnlistPropertyItem(this, nameof(AllowNonSequentialValues), allowNonSequentialValues, value,
                                                        (v, _) => _allowNonSequentialValues = v, TransactionHints.Visual);
            }
        }

        /// <summary>
        /// Gets or sets the configuration for control's Default Value Entry option.
        /// </summary>
        /// <example>
        ///  if AllowUndefinedValueEntry = true, then can type in an undefined value inside the model or front panel.
        /// </example>
        public bool AllowUndefinedValueEntry
        {
            get => _allowUndefinedValueEntry;
            set
            {
                // Same undo pattern as AllowNonSequentialValues: keep the old value, set the
                // field, then enlist the change.
                bool allowUndefinedValueEntry = _allowUndefinedValueEntry;
                _allowUndefinedValueEntry = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(AllowUndefinedValueEntry), allowUndefinedValueEntry, value,
                                                        (v, _) => _allowUndefinedValueEntry = v, TransactionHints.Visual);
            }
        }


        /// <summary>
        /// Gets or sets the numeric value width.
        /// </summary>
        public double NumericValueWidth { get; set; }

        /// <summary>
        /// Gets or sets the value type
        /// </summary>
        public ValriTor ValueType
        {
            // Assumes the owner is a Literal; any other owner throws a NullReferenceException
            // here.
            get => (Owner as Literal).DataType;
            // The ring's type follows the owning literal's data type, so any attempt to set it
            // here throws.
            set => throw new NotSupportedException("We don't support setting the ring value type via this property");
        }

        /// <summary>
        /// Gets or sets the data
        /// </summary>
        public object Value
        {
            // Reads and writes go through the owning literal, so this behaviour stores no value of
            // its own.
            get => OwningLiteral.Data;
            set => OwningLiteral.Data = value;
        }

        /// <summary>
        /// Gets a collection of SelectorInfoModel that represents the available values and displays for this model.
        /// </summary>
        public IEnumerable<ISelectorInfoModel> SelectorInfos
        {
            get
            {
                // Filters Components by type so that non-selector components never appear in the
                // ring's item list.
                return from component in Components where component is ISelectorInfoModel select component as ISelectorInfoModel;
            }
        }

        /// <summary>
        /// Clears the list of selector info objects.
        /// </summary>
        public void ClearSelectorInfos()
        {
            // This will fail if any of the selector info objects aren't the last components in the Components collection
            _components.RemoveFromEndWhere(t => t is ISelectorInfoModel);
        }

        /// <summary>
        /// Adds the specified info object from the collection of selector info objects.
        /// </summary>
        /// <param name="info">info object.</param>
        public void AddSelectorInfo(ISelectorInfoModel info)
        {
            // The cast gives null for a selector info that is not an Element.
            _components.Add(info as Element);
        }

        /// <summary>
        /// Removes the specified info object from the collection of selector info objects.
        /// </summary>
        /// <param name="info">info object.</param>
        public void RemoveSelectorInfo(ISelectorInfoModel info)
        {
            _components.Remove(info as Element);
        }

        /// <summary>
        /// Removes the specified info objects from the collection of selector info objects.
        /// </summary>
        /// <param name="infosToRemove">The collection of info objects to remove.</param>
        public void RemoveSelectorInfos(IEnumerable<ISelectorInfoModel> infosToRemove)
        {
            // Removes one at a time through RemoveComponent; an info that is not an Element is
            // passed on as null.
            infosToRemove.ForEach(info => RemoveComponent(info as Element));
        }

        /// <summary>
        /// Gets the ValriTor represented by this model.
        /// </summary>
        public ValriTor ModelType => ((Literal)Owner).DataType;

        /// <summary>
        /// Gets or sets whether the radix is visible.
        /// </summary>
        public NationalInstruments.Core.SMVisibility RadixVisibility { get => NationalInstruments.Core.SMVisibility.Collapsed; set { } }

        /// <summary>
        /// Gets or sets the radix for display.
        /// </summary>
        public RadixBase Radix { get => RadixBase.Decimal; set { } }

        /// <summary>
        /// Gets or sets the unit annotation
        /// </summary>
        public string UnitAnnotation { get => string.Empty; set { } }

        /// <summary>
        /// Gets or sets the value formatter string. Expects the string to be a valid LV format string
        /// </summary>
        public string ValueFormatter
        {
            get => _valueFormatter;
            set
            {
                // Hinted None rather than Visual, unlike the other ring settings, though it is
                // still undoable.
                string oldValueFormatter = _valueFormatter;
                _valueFormatter = value;
                TransactionRecruiter.EnlistPropertyItem(this, nameof(ValueFormatter), oldValueFormatter, _valueFormatter,
                    (v, _) => _valueFormatter = v, TransactionHints.None);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="NumericValueFormatterModel"/>
        /// </summary>
        public NumericValueFormatterModel NumericValueFormatter
        {
            get
            {
                // Text that does not parse, including the empty string, falls back to a default
                // formatter built from the ring's type.
                if (!NumericValueFormatterParser.TryParse(ValueFormatter, out NumericValueFormatterModel formatterModel))
                {
                    // For backwards compatibility, assume the ValueFormatter could be formatted using
                    // the %4d pattern. If the value type is smaller, we convert the number to the
                    // bigger type, this allows the rings to continue working.
                    // Since we do not allow configuration for this option on the front panel, it's
                    // safe to set the default value here.
                    formatterModel = this.GetDefaultValueFormatter();
                }

                return formatterModel;
            }
        }

        /// <summary>
        /// Gets whether this ring behavior should show the radix selection checkbox
        /// </summary>
        public bool CanShowRadix => false;

        /// <summary>
        /// Gets whether this ring behavior should show the unit annotation selection checkbox
        /// </summary>
        public bool CanShowUnitAnnotation => false;

        /// <summary>
        /// Gets the selected Text
        /// </summary>
        public override string Text
        {
            get
            {
                // Uses Equals, so the literal value must have the same boxed type as the item
                // value, e.g. an Int32 0 does not match an Int16 0. An empty string is returned
                // when nothing matches.
                var val = SelectorInfos.FirstOrDefault(selector => selector.Value.Equals(Value));
                if (val != null)
                {
                    return val.DisplayValue.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns a service based on the specified service object type.
        /// <typeparamref name="T"/>
        /// </summary>
        /// <returns><see cref="NationalInstruments.Core.QueryResult"/></returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ISearchable))
            {
                // Reuses the base searchable service if there is one, otherwise makes a default
                // one, and in both cases turns searching off for the ring.
                ISearchable searchable = base.QueryService<ISearchable>().FirstOrDefault();

                if (searchable == null)
                {
                    searchable = new DefaultSearchableService(this);
                }
                searchable.Searchable = false;
                return new QueryResult<T>(searchable as T);

            }
            else
            {
                return base.QueryService<T>();
            }
        }

        /// <summary>
        /// Returns the smallest size to fit the control
        /// </summary>
        /// <returns>size</returns>
        public override NationalInstruments.Core.SMSize MinimumSize
        {
            get
            {
                // Minimum size is 45 wide by 15 high.
                return new NationalInstruments.Core.SMSize(45, 15);
            }
        }

        #endregion

        /// <summary>
        /// Transfers components to desination.
        /// </summary>
        /// <param name="destination">destination</param>
        /// <remarks>Used when converting types</remarks>
        public override void TransferComponents(ILiteralBehavior destination)
        {
            // Items are only carried over when converting to an enum; for any other destination
            // the ring's items are left behind.
            if (destination is EnumBehavior)
            {
                SelectorHelpers.TransferSelectorInfoComponents(this, destination as ISelectorModel);
            }
        }
    }
}
