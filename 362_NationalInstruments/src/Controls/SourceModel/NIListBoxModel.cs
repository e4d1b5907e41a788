using NationalInstruments.Controls.Runtime;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Control model for <see cref="NIListBox"/> </summary>
    public class NIListBoxModel : PanelControlModel, IAdaptToType, IConfigurationPaneControl, IDataTypeReferenceOwner, IDirectionalControl, IListBoxModelAdapter, IProvidePropertyBindingBehavior, IDescribePropertyType
    {
        /// <summary>
        /// Used both as the XML element name and in the parser factory attribute, so renaming it
        /// breaks loading of saved files.
        /// </summary>
        private const string ListBoxModelName = "NIListBox";

        /// <summary>
        /// Gets or sets the default row height. A negative value keeps the style default.
        /// </summary>
        public double DefaultRowHeight { get; set; } = -1;

        #region Symbols

        /// <summary>
        /// The source code symbol used to identify the <see cref="IsReadOnly"/> property.
        /// </summary>
        public static readonly PropertySymbol IsReadOnlySymbol;

        /// <summary>
        /// The source code symbol used to identify the <see cref="AlternatingRowBackgrounds"/> property.
        /// </summary>
        public static readonly PropertySymbol AlternatingRowBackgroundsSymbol;

        /// <summary>
        /// The source code symbol used to identify the <see cref="HorizontalGridLineVisibility"/> property.
        /// </summary>
        public static readonly PropertySymbol HorizontalGridLineVisibilitySymbol;

        /// <summary>
        /// The source code symbol used to identify the <see cref="AllowEmptySelection"/> property.
        /// </summary>
        public static readonly PropertySymbol AllowEmptySelectionSymbol;

        /// <summary>
        /// The source code symbol used to identify the <see cref="AllowMultipleSelection"/> property.
        /// </summary>
        public static readonly PropertySymbol AllowMultipleSelectionSymbol;

        /// <summary>
        /// The source code symbol used to identify the <see cref="ItemsSource"/> property.
        /// </summary>
        public static readonly PropertySymbol ItemsSourceSymbol;

        /// <summary>
        /// The source code symbol used to identify the <see cref="ValueType"/> property.
        /// </summary>
        public static readonly PropertySymbol ValueTypeSymbol;

        /// <summary>
        /// The source code symbol used to identify the <see cref="Value"/> property.
        /// </summary>
        public static readonly PropertySymbol ValueSymbol;
        #endregion Symbols

        #region Constructors

        /// <summary>
        /// Initializes static members of the <see cref="NIListBoxModel"/> class.
        /// </summary>
        static NIListBoxModel()
        {
            // Each default given here is what ImmediateValueOrDefault returns until a value is
            // set, e.g. AllowEmptySelection is true and Value is -1.
            IsReadOnlySymbol = ExposePropertySymbol<NIListBoxModel>("IsReadOnly", false);
            AlternatingRowBackgroundsSymbol = ExposePropertySymbol<NIListBoxModel>("AlternatingRowBackgrounds", false);
            HorizontalGridLineVisibilitySymbol = ExposePropertySymbol<NIListBoxModel>("HorizontalGridLineVisibility", Visibility.Visible);
            AllowEmptySelectionSymbol = ExposePropertySymbol<NIListBoxModel>("AllowEmptySelection", true);
            AllowMultipleSelectionSymbol = ExposePropertySymbol<NIListBoxModel>("AllowMultipleSelection", false);
            // ItemsSource is backed by a private list rather than an immediate value, so it needs
            // its own getter, setter and serializer.
            ItemsSourceSymbol = ExposeStaticProperty<NIListBoxModel>(nameof(ItemsSource),
                obj => obj.ItemsSource,
                (obj, value) => obj.ItemsSource = (IEnumerable<string>)value,
                PropertySerializers.StringEnumerableSerializer);

            ValueTypeSymbol = ExposePropertySymbol<NIListBoxModel>("ValueType", PFTypes.Int32);
            ValueSymbol = ExposePropertySymbol<NIListBoxModel>("Value", -1);
            // Lets the control type be read from ValueType; the provider casts to NIListBoxModel,
            // so it is attached only for this model type.
            ValueTypeSymbol.AttachService(new NIListBoxModelTypeProvider(), typeof(NIListBoxModel));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NIListBoxModel"/> class.
        /// </summary>
        protected NIListBoxModel()
        {
        }

        /// <summary>
        /// The factory method used to construct a block diagram node from its XML representation.
        /// </summary>
        /// <param name="info">The element create info for this node.</param>
        /// <returns>A NIListBoxModel.</returns>
        [XmlParserFactoryMethod(ListBoxModelName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static NIListBoxModel Create(IElementCreateInfo info)
        {
            NIListBoxModel model = new NIListBoxModel();
            model.Init(info);
            return model;
        }

        #endregion Constructors

        #region Overrides

        /// <summary>
        /// Gets the XML element name for this model, as it will
        /// be serialized and deserialized. The serialized element
        /// name is coupled to this representation, and changes to
        /// the name are breaking.</summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ListBoxModelName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Gets the helper used to generate the XAML for this model.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new NIListBoxModelXamlHelper(); }
        }

        public override Type GetPropertyType(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case nameof(IsReadOnly):
                case nameof(AlternatingRowBackgrounds):
                case nameof(HorizontalGridLineVisibility):
                case nameof(AllowEmptySelection):
                case nameof(AllowMultipleSelection):
                case nameof(ItemsSource):
                case nameof(ValueType):
                    return identifier.ValueType;
                case nameof(Value):
                    // Value's runtime type follows ValueType, so it changes when the
                    // representation changes, e.g. an array type gives an array-valued Value.
                    return ValueType.ValriTorToRuntimeType();
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        public override object DefaultValue(PropertySymbol identifier)
        {
            switch (identifier.Name)
            {
                case "Value":
                    // An array ValueType means multiple selection with an empty selection as
                    // default; otherwise -1 is the scalar index for "no selection".
                    return ValueType.IsArray() ? IListBoxModelAdapterHelper.EmptyArraySelection : -1;
                default:
                    return base.DefaultValue(identifier);
            }
        }

        public override bool IsSet(PropertySymbol symbol)
        {
            switch (symbol.Name)
            {
                case "ItemsSource":
                    // Only a non-empty list counts as set, so an empty ItemsSource is treated as
                    // unset.
                    return _itemsSource?.Count > 0;

                default:
                    return base.IsSet(symbol);
            }
        }
        #endregion Overrides

        #region Properties

        /// <summary>
        /// Readonly so that the transaction lambdas can always reach the same list instance through
        /// the model.
        /// </summary>
        private readonly List<string> _itemsSource = new List<string>();

        /// <summary>
        /// Gets or sets the <see cref="NationalInstruments.DataTypes.ValriTor"/> of this <see cref="NIListBoxModel"/>
        /// </summary>
        public ValriTor RepresentationType
        {
            get { return ValueType; }
            set { ValueType = value; }
        }

        /// <summary>
        /// Occurs when the representation type is changed.
        /// </summary>
        public event TypeChangeEventHandler TypeChanged;

        /// <summary>
        /// Called when the value of the <see cref="RepresentationType"/> property changes.
        /// </summary>
        /// <param name="oldType">The old type.</param>
        /// <param name="newType">The new type.</param>
        protected virtual void OnTypeChanged(ValriTor oldType, ValriTor newType)
        {
            var handler = TypeChanged;
            if (handler != null)
            {
                handler(this, new TypeChangeEventArgs(oldType, newType));
            }
        }

        void IListBoxModelAdapter.OnTypeChanged(ValriTor oldType, ValriTor newType)
        {
            OnTypeChanged(oldType, newType);
        }

        /// <summary>
        /// Sets a owned <see cref="T:NationalInstruments.DataTypes.ValriTor" />.
        /// </summary>
        /// <param name="dataType">The <see cref="T:NationalInstruments.DataTypes.ValriTor" />.</param>
        /// <param name="symbol">The owned type property.</param>
        public virtual void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            ValueType = dataType;
        }

        /// <summary>
        /// Gets a owned <see cref="T:NationalInstruments.DataTypes.ValriTor" />.
        /// </summary>
        /// <param name="symbol">The owned type property.</param>
        public virtual ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return ValueType;
        }

        /// <summary>
        /// Creates an appropriate <see cref="PropertyTypeModerator"/> for use in the property inspector.
        /// </summary>
        /// <returns>A valid <see cref="PropertyTypeModerator"/>.</returns>
        public PropertyTypeModerator CreateModerator()
        {
            return new IListBoxModelAdapterHelper.ListBoxModelAdapterPropertyTypeModerator(this);
        }

        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            var diagramEvents = base.SetupDiagramEvents();
            diagramEvents.Add(new ValueChangedDiagramEvent(this));
            return diagramEvents;
        }

        #endregion Properties

        /// <summary>
        /// Gets or sets the directionality.
        /// </summary>
        public Directionality Directionality
        {
            get
            {
                // Read-only mode and indicator direction are the same state, so setting one always
                // changes the other.
                return IsReadOnly ? Directionality.Indicator : Directionality.Control;
            }

            set
            {
                IsReadOnly = value == Directionality.Indicator;
            }
        }

        public void ClearItems()
        {
            // The clear is enlisted before the list is emptied, so the transaction can still see
            // the old contents.
            TransactionRecruiter.EnlistListItem(this, nameof(ItemsSource),
                        o => ((NIListBoxModel)o)._itemsSource,
                        ListChangeType.Clear,
                        null,
                        null,
                        0,
                        TransactionHints.Visual);
            _itemsSource.Clear();
        }
        public void InsertItem(int index)
        {
            // Inserts an empty string; the new item's text is given later, for example through
            // ReplaceItem.
            _itemsSource.Insert(index, string.Empty);
            TransactionRecruiter.EnlistListItem(this, nameof(ItemsSource),
                        o => ((NIListBoxModel)o)._itemsSource,
                        ListChangeType.Insert, null,
                        string.Empty,
                        index,
                        TransactionHints.Visual);
        }

        public void DeleteItem(int index)
        {
            // An index out of range is ignored with no error and no transaction entry.
            if (index >= 0 && index < _itemsSource.Count)
            {
                // The removed value is kept so undo can restore it at the same index.
                var removedValue = _itemsSource[index];
                _itemsSource.RemoveAt(index);
                TransactionRecruiter.EnlistListItem(this, nameof(ItemsSource),
                         o => ((NIListBoxModel)o)._itemsSource,
                         ListChangeType.Remove, removedValue, null,
                         index,
                         TransactionHints.Visual);
            }
        }

        public void AddItem(string newItem)
        {
            // The item count before the add is the index the new item gets, e.g. three items give
            // index 3.
            var originalLength = ItemsSource.Count();
            _itemsSource.Add(newItem);
            TransactionRecruiter.EnlistListItem(this, nameof(ItemsSource),
                        o => ((NIListBoxModel)o)._itemsSource,
                        ListChangeType.Insert,
                        null,
                        newItem,
                        originalLength,
                        TransactionHints.Visual);
        }

        public void ReplaceItem(int index, string newItem)
        {
            // Unlike DeleteItem there is no range check, so a bad index throws from the list.
            var oldItem = _itemsSource[index];
            _itemsSource.RemoveAt(index);
            _itemsSource.Insert(index, newItem);
            TransactionRecruiter.EnlistListItem(this, nameof(ItemsSource),
                        o => ((NIListBoxModel)o)._itemsSource,
                        ListChangeType.Set, oldItem, newItem, index, TransactionHints.Visual);
        }

        public ValriTor GetValriTorOfProperty(string propertyName, string moderatedName)
        {
            // Only the moderated Value name has a type; any other name gives ValriTor.Unset.
            switch (moderatedName)
            {
                case nameof(Value):
                    return ValueType;
                default:
                    return ValriTor.Unset;
            }
        }

        public IEnumerable<ValriTor> DependentTypes
        {
            get
            {
                // An unset type is not reported, so an unset representation gives no dependent
                // types.
                if (!RepresentationType.IsUnset())
                {
                    return RepresentationType.ToEnumerable();
                }
                return Enumerable.Empty<ValriTor>();
            }
        }

        /// <summary>
        /// Sets whether the item will be read only.
        /// </summary>
        public bool IsReadOnly
        {
            get { return ImmediateValueOrDefault<bool>(IsReadOnlySymbol); }
            set { SetOrReplaceImmediateValue(IsReadOnlySymbol, value); }
        }

        /// <summary>
        /// Sets whether the control should have alternating row back grounds.
        /// </summary>
        public bool AlternatingRowBackgrounds
        {
            get { return ImmediateValueOrDefault<bool>(AlternatingRowBackgroundsSymbol); }
            set { SetOrReplaceImmediateValue(AlternatingRowBackgroundsSymbol, value); }
        }

        /// <summary>
        /// Sets the visibility of the horizontal grid lines.
        /// </summary>
        public Visibility HorizontalGridLineVisibility
        {
            get { return ImmediateValueOrDefault<Visibility>(HorizontalGridLineVisibilitySymbol); }
            set { SetOrReplaceImmediateValue(HorizontalGridLineVisibilitySymbol, value); }
        }

        /// <summary>
        /// Sets whether the control should allow an empty selection.
        /// </summary>
        public bool AllowEmptySelection
        {
            get { return ImmediateValueOrDefault<bool>(AllowEmptySelectionSymbol); }
            set { SetOrReplaceImmediateValue(AllowEmptySelectionSymbol, value); }
        }

        /// <summary>
        /// Sets whether the control should allow multiple selection.
        /// </summary>
        public bool AllowMultipleSelection
        {
            get { return ImmediateValueOrDefault<bool>(AllowMultipleSelectionSymbol); }
            // Routed through the adapter extension rather than set directly, so selection-related
            // state can be adjusted with it.
            set { this.SetAllowMultipleSelection(value); }
        }

        /// <summary>
        /// Gets or sets the items of the list box.
        /// </summary>
        public IEnumerable<string> ItemsSource
        {
            get { return _itemsSource; }
            set
            {
                // Setting always replaces the list; null leaves it empty.
                if (_itemsSource.Count > 0)
                {
                    _itemsSource.Clear();
                }

                if (value != null)
                {
                    foreach (var item in value)
                    {
                        _itemsSource.Add(item);
                        // Each item is enlisted as an Add at index 0 with a semantic hint, unlike
                        // the visual hint the item edit methods use.
                        TransactionRecruiter.EnlistListItem(this, nameof(ItemsSource), o => ((NIListBoxModel)o)._itemsSource, ListChangeType.Add, null, item, 0, TransactionHints.Semantic);
                    }
                }
            }
        }

        /// <summary>
        /// Gets or sets the value type of the data.
        /// </summary>
        public ValriTor ValueType
        {
            get { return ImmediateValueOrDefault<ValriTor>(ValueTypeSymbol); }
            // Goes through the adapter extension, which the OnTypeChanged adapter hook suggests
            // may raise TypeChanged.
            set { this.SetValueType(value); }
        }


        /// <summary>
        /// Gets or sets the bound data item.
        /// </summary>
        public object Value
        {
            get { return ImmediateValueOrDefault<object>(ValueSymbol); }
            set { SetOrReplaceImmediateValue(ValueSymbol, value); }
        }


        #region Interface Middles

        Element IListBoxModelAdapter.LogicalModel
        {
            get { return this; }
        }

        PropertySymbol IListBoxModelAdapter.AllowMultipleSelectionSymbol
        {
            get { return AllowMultipleSelectionSymbol; }
        }

        PropertySymbol IListBoxModelAdapter.ValueSymbol
        {
            get { return ValueSymbol; }
        }

        PropertySymbol IListBoxModelAdapter.ValueTypeSymbol
        {
            get { return ValueTypeSymbol; }
        }

        #endregion Interface Middles

        #region Helper Classes

        private class NIListBoxModelTypeProvider : IControlModelTypeProvider
        {
            public ValriTor GetControlType(UIModel controlModel)
            {
                return ((NIListBoxModel)controlModel).ValueType;
            }
        }

        private sealed class NIListBoxModelXamlHelper : PanelControlXamlGenerationHelper
        {
            public override Type ControlType
            {
                get
                {
                    return typeof(NIListBox);
                }
            }

            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);
                var lbModel = model as NIListBoxModel;
                if (lbModel != null)
                {
                    // Window output sets Indicator mode only for read-only models; all other
                    // output always gets Control mode.
                    if (context.Hints.HasFlag(XamlGeneratingHints.ForWindow))
                    {
                        if (lbModel.IsReadOnly)
                        {
                            uiElement.AttributePropertyValues.Add(nameof(NIListBox.InteractionMode), ListSelectorInteractionMode.Indicator);
                        }
                    }
                    else
                    {
                        uiElement.AttributePropertyValues.Add(nameof(NIListBox.InteractionMode), ListSelectorInteractionMode.Control);
                    }
                    if (lbModel.IsReadOnly)
                    {
                        // A read-only model is also drawn in indicator style, whatever the output
                        // target.
                        uiElement.AttributePropertyValues.Add(new NameWithNamespace("ViewAppearance.RenderIndicator", typeof(ViewAppearance).GetXmlnsFromType()), true);
                    }
                    GenerateItems(lbModel.ItemsSource, uiElement);
                    if (lbModel.Directionality == Directionality.Control)
                    {
                        if (!lbModel.AlternatingRowBackgrounds)
                        {
                            var nameWithNamespace = new NameWithNamespace(nameof(DataGrid.AlternatingRowBackgrounds), string.Empty);
                            uiElement.AttributePropertyValues.Add(nameWithNamespace, "{x:Null}");
                        }
                    }

                    // Only set RowHeight if it has a non-negative value. Otherwise, leave it as the style default
                    //
                    if (lbModel.DefaultRowHeight >= 0)
                    {
                        // A value of 0 is written; only negative values leave the style's row
                        // height.
                        uiElement.AttributePropertyValues.Add(
                            new NameWithNamespace(nameof(DataGrid.RowHeight), string.Empty), lbModel.DefaultRowHeight);
                    }
                    // Added after the items so the runtime knows whether Value binds to an array.
                    GenerateProxyPropertyTypeDescriptors(uiElement, context, lbModel);
                }
            }
            /// <summary>
            /// Each item is written as a string element in the string type's XAML namespace.
            /// </summary>
            private static readonly NameWithNamespace _stringResourceNamespace = new NameWithNamespace(typeof(string).Name, typeof(string).GetXmlnsFromType());

            private static void GenerateItems(IEnumerable<string> items, TypelessXamlElement xaml)
            {
                if (items != null && items.Any())
                {
                    foreach (string item in items)
                    {
                        var xamlElement = new TypelessXamlElement(_stringResourceNamespace);
                        // A null item is written as an empty string so every item still gets an
                        // element.
                        xamlElement.ContentObjects.Add(item ?? string.Empty);
                        xaml.ContentObjects.Add(xamlElement);
                    }
                }
            }

            private void GenerateProxyPropertyTypeDescriptors(TypelessXamlElement xaml, XamlGenerationContext context, NIListBoxModel model)
            {
                // In general, we should always have a Type serializer, but we may not if we are generating
                // xaml fragments in the context of a build error (we serialize model elements to xaml to put
                // in the build error navigation data).
                //
                if (context.TypeSerializer != null)
                {
                    // In order to fix a runtime issue with espanding typedef'd arrays the runtime
                    // needs to know if the binding is to an array instead of assuming it is.
                    // To properly expand 1D+ type-def'd arrays we must distiguish between an
                    // expanded array and a cluster containing an array.  The method of doing this
                    // involves attaching this property to the runtime control such that it can perform
                    // the proper expansion.
                    var runtimeNs = typeof(RuntimeAttachedProperties).GetXmlnsFromType();
                    // True when ValueType is an array, which tells the runtime to treat the
                    // binding as an array of selected indices.
                    xaml.AttributePropertyValues.Add(new NameWithNamespace($"{nameof(RuntimeAttachedProperties)}.{RuntimeAttachedProperties.IsArrayListValueName}", runtimeNs), model.ValueType.IsArray());
                }
            }

            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case nameof(NIListBoxModel.Value):
                        // An array value maps to SelectedIndices and a scalar one to
                        // SelectedIndex, matching the DefaultValue rule.
                        if (((NIListBoxModel)model).ValueType.IsArray())
                            return new NameWithNamespace(NIListBox.SelectedIndicesProperty.Name, string.Empty);
                        else
                            return new NameWithNamespace(NIListBox.SelectedIndexProperty.Name, string.Empty);
                    case nameof(NIListBoxModel.AllowEmptySelection):
                    case nameof(NIListBoxModel.AllowMultipleSelection):
                    case nameof(NIListBoxModel.HorizontalGridLineVisibility):
                    case nameof(NIListBoxModel.ItemsSource):
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                var listBoxModel = (NIListBoxModel)model;
                switch (propertySymbol.Name)
                {
                    case nameof(NIListBoxModel.AllowMultipleSelection):
                        // AllowMultipleSelection is written as SelectionMode: Extended when true,
                        // Single when false.
                        var selectionMode = listBoxModel.AllowMultipleSelection ? DataGridSelectionMode.Extended : DataGridSelectionMode.Single;
                        uiElement.AttributePropertyValues.Add(
                            new NameWithNamespace(NIListBox.SelectionModeProperty.Name, string.Empty), selectionMode);
                        break;
                    default:
                        base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                        break;
                }
            }
        }

        #endregion Helper Classes
    }
}
