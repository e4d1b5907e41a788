using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Designs the display of a ComboBox literal.
    /// </summary>
    /// <seealso cref="NationalInstruments.MocCommon.SourceModel.LiteralBehavior" />
    /// <seealso cref="NationalInstruments.MocCommon.SourceModel.IComboBoxBehavior" />
    /// <seealso cref="NationalInstruments.PanelCommon.SourceModel.IComboBoxSelectorModel" />
    public class ComboBoxBehavior : LiteralBehavior, IComboBoxBehavior, IComboBoxSelectorModel
    {
        /// <summary>
        /// The XName of the element.
        /// </summary>
        private const string ElementName = "ComboBoxBehavior";

        private readonly OwnerComponentCollection _components;
        private ValriTor _valueType;
        private bool _allowDifferentText;
        private bool _allowUndefinedValueEntry;
        private bool _isTypeAheadEnabled;

        #region Public properties

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            // This name must match the factory attribute on Create so that a saved behavior parses
            // back into this type.
            get { return XName.Get(ElementName, "http://www.vendor.example/MocCommon"); }
        }

        #endregion

        #region IXmlFactory

        /// <summary>
        /// Creation method for use with the parser.
        /// </summary>
        /// <param name="elementCreateInfo">the create info used to do initialization.</param>
        /// <returns>A new ComboBoxBehavior.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/MocCommon")]
        public static ComboBoxBehavior Create(NationalInstruments.SourceModel.IElementCreateInfo elementCreateInfo)
        {
            ComboBoxBehavior comboBox = new ComboBoxBehavior();
            comboBox.Initialize(elementCreateInfo);
            return comboBox;
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        protected ComboBoxBehavior()
        {
            // This collection holds the selector infos that are exposed through Components.
            _components = new OwnerComponentCollection(this);
            // The default value type is String, which matches the default given by
            // ValueTypePropertySymbol.
            _valueType = SolvaNia.String;
        }

        /// <inheritdoc/>
        public override string Facade
        {
            get { return "ComboBox"; }
        }

        /// <summary>
        /// Gets the literal for which this is the behavior.
        /// </summary>
        public ILiteralModel OwningLiteral
        {
            // This is null when the owner is not an ILiteralModel. Value and
            // GetLocalizationKeySegment dereference it without checking.
            get { return this.Owner as ILiteralModel; }
        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get { return _components; }
        }

        /// <summary>
        /// Adds given comboBox constant info to the list of the components.
        /// </summary>
        /// <param name="info">The info to be added.</param>
        /// <remarks>
        /// This is used during paste; normal addition will be done via the model visitors.
        /// </remarks>
        public void AddComboBoxConstantInfo(ComboBoxConstantInfo info)
        {
            // This goes through the base AddComponent, whereas AddSelectorInfo uses _components
            // directly.
            base.AddComponent(info);
        }

        /// <summary>
        /// Creation method for a new <see cref="ComboBoxConstantInfo"/> model.
        /// </summary>
        /// <returns>A new <see cref="ComboBoxConstantInfo"/> model.</returns>
        public ISelectorInfoModel CreateInfoModel()
        {
            // The new info is created detached. The caller must still add it with AddSelectorInfo.
            return ComboBoxConstantInfo.Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Gets or sets Whether or not the Combo-Box should allow for different text to be set.
        /// </summary>
        public bool AllowDifferentText
        {
            get
            {
                return _allowDifferentText;
            }
            set
            {
                bool oldValue = _allowDifferentText;
                // The field is assigned before the item is enlisted. The setter lambda lets undo
                // and redo restore the old value without re-enlisting.
                _allowDifferentText = value;
                this.TransactionRecruiter.EnlistPropertyItem(
                this,
                nameof(this.AllowDifferentText),
                oldValue,
                value,
                (x, _) => _allowDifferentText = x,
                TransactionHints.Visual);
            }
        }

        /// <summary>
        /// Gets or sets whether or not a user should able able to enter a custom value.
        /// </summary>
        public bool AllowUndefinedValueEntry
        {
            get
            {
                return _allowUndefinedValueEntry;
            }
            set
            {
                bool oldValue = _allowUndefinedValueEntry;
                // This follows the same pattern as AllowDifferentText: set the field, then enlist
                // it with a Visual hint so undo can reset the field directly.
                _allowUndefinedValueEntry = value;
                this.TransactionRecruiter.EnlistPropertyItem(
                this,
                nameof(this.AllowUndefinedValueEntry),
                oldValue,
                value,
                (x, _) => _allowUndefinedValueEntry = x,
                TransactionHints.Visual);
            }
        }

        /// <summary>
        /// Gets or sets whether or not the ComboBox should support type ahead so it is selecting the
        /// item based on entered text.
        /// </summary>
        public bool IsTypeAheadEnabled
        {
            get
            {
                return _isTypeAheadEnabled;
            }
            set
            {
                bool oldValue = _isTypeAheadEnabled;
                // This also follows the set-then-enlist pattern with a Visual hint.
                _isTypeAheadEnabled = value;
                this.TransactionRecruiter.EnlistPropertyItem(
                this,
                nameof(this.IsTypeAheadEnabled),
                oldValue,
                value,
                (x, _) => _isTypeAheadEnabled = x,
                TransactionHints.Visual);
            }
        }

        /// <summary>
        /// Gets the value property symbol for exposing the property instance.
        /// </summary>
        public static readonly PropertySymbol ValueTypePropertySymbol =
                Element.ExposeStaticProperty(
                    nameof(ValueType),
                    (ComboBoxBehavior obj) => obj.ValueType,
                    (obj, value) => obj.ValueType = (ValriTor)value,
                    PropertySerializers.DataTypeSerializer,
                    SolvaNia.String);

        /// <summary>
        /// Gets the allow different text property symbol for exposing the property instance.
        /// </summary>
        public static readonly PropertySymbol AllowDifferentTextPropertySymbol =
            Element.ExposeStaticProperty(
                nameof(AllowDifferentText),
                (ComboBoxBehavior obj) => obj.AllowDifferentText,
                (obj, value) => obj.AllowDifferentText = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// Gets the allow undefined value entry property symbol for exposing the property instance.
        /// </summary>
        public static readonly PropertySymbol AllowUndefinedValueEntryPropertySymbol =
            Element.ExposeStaticProperty(
                nameof(AllowUndefinedValueEntry),
                (ComboBoxBehavior obj) => obj.AllowUndefinedValueEntry,
                (obj, value) => obj.AllowUndefinedValueEntry = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// Gets the typeahead on/off property symbol for exposing the property instance.
        /// </summary>
        public static readonly PropertySymbol IsTypeAheadEnabledPropertySymbol =
            Element.ExposeStaticProperty(
                nameof(IsTypeAheadEnabled),
                (ComboBoxBehavior obj) => obj.IsTypeAheadEnabled,
                (obj, value) => obj.IsTypeAheadEnabled = (bool)value,
                PropertySerializers.BooleanSerializer,
                false);

        /// <summary>
        /// Gets or sets what type to show in the model.
        /// </summary>
        public ValriTor ValueType
        {
            get
            {
                return _valueType;
            }
            set
            {
                ValriTor oldValue = _valueType;
                _valueType = value;
                // ValueType is enlisted with a Semantic hint, unlike the Visual hint on the three
                // boolean options.
                this.TransactionRecruiter.EnlistPropertyItem(
                this,
                nameof(this.ValueType),
                oldValue,
                value,
                (x, _) => _valueType = x,
                TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets or sets the value this control is bound to.
        /// </summary>
        public object Value
        {
            get
            {
                return OwningLiteral.Data;
            }
            set
            {
                // The value is stored on the owning literal's Data, not on the behavior, so any
                // transaction for it belongs to the literal.
                OwningLiteral.Data = value;
            }
        }

        /// <summary>
        /// Gets the information for this combo box.
        /// </summary>
        public IEnumerable<ISelectorInfoModel> SelectorInfos
        {
            get { return Components.OfType<ISelectorInfoModel>(); }
        }

        /// <summary>
        /// Clears the element of all selector infos.
        /// </summary>
        public void ClearSelectorInfos()
        {
            // This removes only components that are selector infos, searching from the end, so any
            // other components survive.
            _components.RemoveFromEndWhere(t => t is ISelectorInfoModel);
        }

        /// <summary>
        /// Adds a selector info to the combobox.
        /// </summary>
        /// <param name="info">The information to add.</param>
        public void AddSelectorInfo(ISelectorInfoModel info)
        {
            // If info is not an Element, the `as` cast passes null to Add.
            _components.Add(info as Element);
        }

        /// <summary>
        /// Removes the passed in selector info from the ComboBox.
        /// </summary>
        /// <param name="info">The info to remove.</param>
        public void RemoveSelectorInfo(ISelectorInfoModel info)
        {
            _components.Remove(info as Element);
        }

        /// <summary>
        /// Removes the passed in selector infos from the ComboBox.
        /// </summary>
        /// <param name="infosToRemove">The infos to remove.</param>
        public void RemoveSelectorInfos(IEnumerable<ISelectorInfoModel> infosToRemove)
        {
            // This removes each info through the base RemoveComponent, not through
            // _components.Remove as RemoveSelectorInfo does.
            infosToRemove.ForEach(info => RemoveComponent(info as Element));
        }
        #region IQueryableModel

        /// <summary>
        /// <inheritdoc/>
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(ILocalizableContentService))
            {
                // Localization keys are based on the owning literal's label text.
                return new QueryResult<T>(new ElementLocalizableContentService(GetLocalizationKeySegment) as T);
            }

            if (typeof(T) == typeof(NationalInstruments.SourceModel.ISearchable))
            {
                ISearchable service = base.QueryService<NationalInstruments.SourceModel.ISearchable>().FirstOrDefault();
                if (service == null)
                {
                    service = new DefaultSearchableService(this);
                }

                // The search service is forced to non-searchable even when the base class supplied
                // one, which changes that shared instance.
                service.Searchable = false;
                return new QueryResult<T>(service as T);
            }

            return base.QueryService<T>();
        }
        #endregion

        private static string GetLocalizationKeySegment(Element element)
        {
            Literal attachedLiteral = ((ComboBoxBehavior)element).OwningLiteral.LiteralModel;
            // The label text is used when a label exists. Otherwise the literal's Name is used.
            return attachedLiteral.Label?.Text ?? attachedLiteral.Name;
        }

        /// <summary>
        /// Gets the minimum size for a ComboBox. This should be kept in sync with
        /// corresponding code in LabVIEW.
        /// </summary>
        public override SMSize MinimumSize
        {
            get
            {
                // The minimum size is 45 wide by 15 high.
                return new SMSize(45, 15);
            }
        }
    }
}
