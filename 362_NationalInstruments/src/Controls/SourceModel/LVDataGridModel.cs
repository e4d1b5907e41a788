/*
 * Source model for a grid control whose Value is a one-dimensional array of clusters, where each
 * cluster field becomes one column. Setting RepresentationType first rebuilds the columns from the
 * new cluster's fields: columns are reused, updated, replaced or appended by position, and extra
 * columns are removed. It then stores DataGridType, which retypes the Value property and raises a
 * type-change notification. A nested moderator decides which binding types the Value property
 * accepts, and nested XAML and HTML generators describe how the control is emitted. The model is
 * created from XML through a parser factory that is keyed by the same element name it reports when
 * saved.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Ink;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls.DataTypes;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using IDiagramEvent = NationalInstruments.SourceModel.IDiagramEvent;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>Macro-level source model for the LabVIEW DataGrid</summary>
    public class LVDataGridModel : LVDataGridModelBase, IConfigurableAdaptToType, IHtmlGeneratorProvider
    {
        /// <summary>
        /// One name serves as both the parser factory key and the XmlElementName, so elements
        /// written out are parsed back by Create.
        /// </summary>
        private const string DataGridName = "LVDataGrid";

        /// <summary>Name of the value property</summary>
        public const string ValueName = "Value";

        /// <summary>Creates the DataGrid from the XML data.</summary>
        /// <param name="info">The data to create the element from</param>
        /// <returns>DataGrid</returns>
        [XmlParserFactoryMethod(DataGridName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static LVDataGridModel Create(IElementCreateInfo info)
        {
            var result = new LVDataGridModel();
            // Init runs on the freshly constructed instance before it is returned, so callers
            // always receive an initialized model.
            result.Init(info);

            return result;
        }

        /// <summary>Property used to identify the contained value properties</summary>
        public static readonly PropertySymbol ValueSymbol =
            ExposePropertySymbol<LVDataGridModel>("Value", null);

        /// <summary>Gets the name of the corresponding object in the XML</summary>
        public override XName XmlElementName
        {
            // The name and namespace match the XmlParserFactoryMethod attribute on Create;
            // changing one without the other breaks loading of saved grids.
            get { return XName.Get(DataGridName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Gets or sets the value of the data grid.
        /// </summary>
        public object Value
        {
            // The value is held as an immediate value under ValueSymbol; when nothing has been
            // set, the default for object is returned.
            get { return ImmediateValueOrDefault<object>(ValueSymbol); }
            set { SetOrReplaceImmediateValue(ValueSymbol, value); }
        }

        /// <inheritdoc/>
        public override IList<ICluster> ItemsSource
        {
            // ItemsSource is only a typed view of Value: it yields null whenever Value is not an
            // IList<ICluster>, and the setter writes straight into Value.
            get { return Value as IList<ICluster>; }
            set { Value = value; }
        }

        /// <inheritdoc/>
        public override ValriTor DataGridType
        {
            get { return ImmediateValueOrDefault<ValriTor>(DataGridTypeSymbol); }
            set
            {
                var oldType = DataGridType;
                // The equality check keeps an unchanged assignment from retyping Value or raising
                // a type-change notification.
                if (!oldType.Equals(value))
                {
                    // The order matters: the new type is stored first, then the Value property's
                    // data type follows it, and only then are listeners told the old and new
                    // types.
                    SetOrReplaceImmediateValue(DataGridTypeSymbol, value);
                    this.ToBindable().UpdateDataTypeOfProperty(ValueSymbol, value);
                    OnTypeChanged(oldType, value);
                }
            }
        }

        /// <inheritdoc />
        protected override void OnRegenerateDataTypeDataGridTypeSet()
        {
            // On regeneration, the Value property's owned data type is taken again from the
            // current DataGridType.
            this.ToBindable().SetOwnedDataType(ValueSymbol, DataGridType);
        }

        /// <summary>
        /// Method is used to create the type moderator that controls how the control reacts to
        /// bound and unbound terminals and values.
        /// </summary>
        /// <returns>PropertyTypeModerator</returns>
        public PropertyTypeModerator CreateModerator()
        {
            // The moderator stores the DataGridType passed here and the column-type test as a
            // delegate, so overrides of IsAcceptableColumnType in subclasses still apply.
            return new DataGridPropertyTypeModerator(this, DataGridType, IsAcceptableColumnType);
        }

        /// <inheritdoc/>
        public override XamlGenerationHelper XamlGenerationHelper =>
            new LVDataGridXamlGenerationHelper();

        /// <inheritdoc/>
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Only the Value property gets a runtime type derived from DataGridType; every other
            // symbol is resolved by the base class.
            switch (identifier.Name)
            {
                case ValueName:
                    return PFTypes.ValriTorToRuntimeType(DataGridType);
                default:
                    return base.GetPropertyType(identifier);
            }
        }

        /// <inheritdoc/>
        public override ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            // The symbol is ignored: every property reports DataGridType as its owned data type.
            return DataGridType;
        }

        #region IAdaptToType Members

        /// <inheritdoc />
        public ValriTor RepresentationType
        {
            get { return DataGridType; }
            set
            {
                if (!Equals(DataGridType, value))
                {
                    // Columns are rebuilt before DataGridType is assigned, so the columns already
                    // match the new type when the type-change notification fires.
                    PopulateColumnType(value);
                    DataGridType = value;
                }
            }
        }

        /// <summary>
        /// Matches new cluster fields to columns by position: existing positions are kept, updated
        /// or given a new element, extra fields are appended, and leftover columns are removed. For
        /// example, with 4 old columns and 2 new fields, the loop ends with index 2, and the
        /// removal loop then calls RemoveColumn(2) twice (count 4 and count 3).
        /// </summary>
        private void PopulateColumnType(ValriTor newType)
        {
            // Ideally we'd verify this via IAdaptToType.Verify(), but that doesn't give
            // us ephemeral typedefs, and clusters need to be ephemeral typedefs.
            Log.Assert(1672572843, newType.IsArray() && newType.GetRank() == 1, "New type should be 1D Array");
            var elementType = PFTypes.GetElementTypeUsingEphemeral(newType);
            Log.Assert(2727660122, elementType.IsCluster(), "New type should be 1D Array of cluster");

            var newClusterFields = elementType.GetFields().ToList();
            Log.Assert(1864021074u, newClusterFields.All(t => IsAcceptableColumnType(t.GetDataType())),
                "new column type is not valid");

            // The snapshot is taken before any change, so the reuse test compares against the
            // original column count even while new columns are appended.
            var oldColumnHeaders = Columns.ToList();

            int index;
            for (index = 0; index < newClusterFields.Count; index++)
            {
                var newFieldType = newClusterFields[index];
                var newElementDataType = newFieldType.GetDataType();
                var newColumnHeader = newFieldType.GetUserDefinedName();
                if (index < oldColumnHeaders.Count)
                {
                    bool sameType;
                    // This relies on the columns carrying Index values that cover every position
                    // below the old count; First throws if no column has the requested Index.
                    var column = oldColumnHeaders.First(c => c.Index == index);
                    var columnType = column.ValueType;
                    // Modifiers are ignored when the types are compared, so a field that differs
                    // only in modifiers and keeps the same name leaves its column untouched.
                    if (columnType.EqualsWithoutModifiers(newElementDataType) && column.Header == newColumnHeader)
                    {
                        // Exactly the same, skip over it.
                        sameType = true;
                    }
                    else
                    {
                        // Still update column
                        sameType = UpdateColumnFromTypeField(column, newFieldType);
                    }

                    // fall back to replacing the element, if we did not manage to reuse.
                    if (!sameType)
                    {
                        // Only the column element is recreated here; the header was already set by
                        // UpdateColumnFromTypeField.
                        column.ColumnElement = GetColumnElementFromValueType(newElementDataType);
                    }
                }
                else
                {
                    // Headers are read again on each iteration, so a column appended earlier in
                    // this loop is included in the uniqueness check.
                    var headers = Columns.Select(x => x.Header).ToArray();
                    // New columns are appended at the current field index. Header uniqueness
                    // is checked against the headers of all columns present so far.
                    InsertNewColumn(index, headers, newElementDataType, newColumnHeader);
                }
            }

            // Removal always uses the same position, once for each surplus column, and stops when
            // the count reaches the number of new fields.
            for (var count = Columns.Count(); index < count; count--)
            {
                RemoveColumn(index);
            }
        }

        /// <summary>
        /// The header is always taken from the field, even when the element cannot be reused. The
        /// method returns true only when three conditions hold: the element provides binding
        /// behavior, its moderator reports the new field type as Compatible on its default
        /// property, and the element implements IAdaptToType. In that case, the element's
        /// RepresentationType is changed only if it differs.
        /// </summary>
        private static bool UpdateColumnFromTypeField(LVDataGridColumnModel column, ValriTor typeField)
        {
            column.Header = typeField.GetUserDefinedName();

            var reusedCurrentElement = false;
            if (column.ColumnElement is NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior columnElement)
            {
                var newDataType = typeField.GetDataType();
                var moderator = columnElement.CreateModerator();
                // construct a behavior that doesn't have registered modifications
                var typeBehavior = new PropertyBindingBehavior(newDataType);
                // Any result other than Compatible, including a conversion that might work, counts
                // as not reusable, and the caller then builds a fresh element.
                if (moderator.IsCompatibleBehavior(moderator.DefaultProperty, typeBehavior).Compatibility ==
                    PropertyTypeCompatibility.Compatible)
                {
                    if (column.ColumnElement is IAdaptToType adaptToTypeModel)
                    {
                        reusedCurrentElement = true;
                        if (adaptToTypeModel.RepresentationType != newDataType)
                            adaptToTypeModel.RepresentationType = newDataType;
                    }
                }
            }

            return reusedCurrentElement;
        }

        /// <summary>
        /// A new column gets an element built for its type, the type itself, its position, the
        /// default width and a header made unique among the existing headers.
        /// </summary>
        private void InsertNewColumn(int newColumIndex, string[] currentColumnHeaders,
            ValriTor newColumnElementDataType, string header)
        {
            var newColumn = CreateColumnModel();
            newColumn.ColumnElement = GetColumnElementFromValueType(newColumnElementDataType);
            newColumn.ValueType = newColumnElementDataType;
            newColumn.Index = newColumIndex;
            newColumn.Width = DefaultDataGridColumnWidth;
            // If the field name already appears among the current headers, a different unique name
            // is generated in its place.
            newColumn.Header = NationalInstruments.Core.UniqueNameHelpers.CreateUniqueName(currentColumnHeaders, header);
            // Columns are editable only when the grid's Directionality is Input; any other
            // directionality makes them read-only.
            newColumn.IsReadOnly = Directionality != Directionality.Input;

            InsertColumn(newColumn);
        }

        /// <summary>
        /// Resolves the column element in three steps: the preferred model type for the data type,
        /// then the factory registered for that model type in DataGridColumnTypes, then a new
        /// instance retyped to the column's data type. It throws NotSupportedException when no
        /// preferred model type exists or no factory is registered for it.
        /// </summary>
        private VisualModel GetColumnElementFromValueType(ValriTor type)
        {
            var preferredLVModelType = GetPreferredColumnElementModelType(type);

            if (preferredLVModelType != null)
            {
                var func = GetElementFactoryMethodForType(preferredLVModelType);

                if (func != null)
                {
                    var model = func.Invoke(ElementCreateInfo.ForNew);

                    // Factory-created models start with their own default type, so they are
                    // retyped only when that default differs from the column type.
                    if (model is IAdaptToType modelWithType && modelWithType.RepresentationType != type)
                    {
                        modelWithType.RepresentationType = type;
                    }

                    return model;
                }
            }
            throw new NotSupportedException(string.Format(CultureInfo.CurrentCulture,
                "Type {0} not supported yet", new object[] {type}));
        }

        /// <summary>
        /// Returns a Model type that is used, upon construction, to create a <see cref="LVDataGridColumnModel.ColumnElement"/>
        /// for corresponding GridDataColumn. Elements are registered on <see cref="DataGridColumnTypes"/> parameter by element type.
        /// </summary>
        /// <param name="type"></param>
        /// <returns>column element model</returns>
        protected virtual Type GetPreferredColumnElementModelType(ValriTor type)
        {
            // The tests run in order and the first match wins, so the status-indicator typedef is
            // recognized before the general enumeration case.
            if (type.IsEnumeration())
            {
                if (type.IsTypedef() && type.GetTypeDefinitionQualifiedName() ==
                    ControlsTypes.StatusIndicatorTypedef.GetTypeDefinitionQualifiedName())
                {
                    return typeof(StatusIndicatorModel);
                }

                return typeof(EnumSelectorModel);
            }

            if (type.IsNumeric())
            {
                return typeof(NumericTextBoxModel);
            }

            if (type.IsString())
            {
                return typeof(StringControlModel);
            }

            if (type.IsBoolean())
            {
                return typeof(LVCheckBoxModel);
            }

            // Null makes GetColumnElementFromValueType throw, so every type accepted by
            // IsAcceptableColumnType needs a model type here.
            return null;
        }

        /// <summary>
        /// Returns collection of <see cref="DataGridColumnType"/> elements for a datagrid.
        /// First element in collection is used as default for specific types.
        /// </summary>
        /// <value>Enumerable used to determine a proper element to construct with column.</value>
        protected internal virtual IEnumerable<DataGridColumnType> DataGridColumnTypes =>
            LVDataGridColumnTypes;

        /// <summary>
        /// Returns bool value to determine, whether of element <see cref="ValriTor"/> can be combined into column type field.
        /// </summary>
        /// <param name="type">element of a column model.</param>
        /// <returns>control compatibility with type.</returns>
        protected virtual bool IsAcceptableColumnType(ValriTor type)
        {
            // These four categories match the ones GetPreferredColumnElementModelType maps to
            // models; an override that accepts more types must also supply models for them.
            return type.IsNumeric() || type.IsString() || type.IsBoolean() || type.IsEnumeration();
        }

        private DataGridColumnType GetDataGridColumnType(Type type)
        {
            // Only an exact ElementType match counts, and the first registered entry wins; null is
            // returned when nothing matches.
            return DataGridColumnTypes.FirstOrDefault(d => d.ElementType == type);
        }

        private Func<IElementCreateInfo, VisualModel> GetElementFactoryMethodForType(Type type)
        {
            var columnType = GetDataGridColumnType(type);

            if (columnType != null)
            {
                return columnType.ElementFactoryMethod;
            }

            return null;
        }
        #endregion IAdaptToType Members

        #region IDescribePropertyType Members

        /// <summary>Gets the ValriTor for this core type</summary>
        public IEnumerable<ValriTor> DependentTypes
        {
            get
            {
                // An unset representation type yields an empty sequence rather than a sequence
                // holding the unset value.
                if (!RepresentationType.IsUnset())
                {
                    return RepresentationType.ToEnumerable();
                }
                else
                {
                    return Enumerable.Empty<ValriTor>();
                }
            }
        }

        /// <summary>Gets the ValriTor for the given property</summary>
        /// <param name="propertyName">The Core name of the property</param>
        /// <param name="moderatedName">The moderated name of the property</param>
        /// <returns>The ValriTor for the property</returns>
        public ValriTor GetValriTorOfProperty(string propertyName, string moderatedName)
        {
            // The instance overload supplies the current RepresentationType; the moderator reuses
            // the static overload with a candidate type instead.
            return GetValriTorOfProperty(propertyName, moderatedName, RepresentationType);
        }

        private static ValriTor GetValriTorOfProperty(string propertyName, string moderatedName, ValriTor propertyType)
        {
            // Only the moderated name decides the result; propertyName is not read, and any name
            // other than Value yields Unset.
            if (moderatedName == ValueName)
            {
                return propertyType;
            }
            else
            {
                return ValriTor.Unset;
            }
        }
        #endregion IDescribePropertyType Members

        /// <summary>
        /// Writes the Value property as the ItemsSource attribute, and writes IsReadOnly as a plain
        /// attribute instead of through normal property visiting.
        /// </summary>
        private sealed class LVDataGridXamlGenerationHelper : LVDataGridXamlGenerationHelperBase
        {
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case ValueName:
                        return new NameWithNamespace("ItemsSource", string.Empty);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue,
                                               TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                var lvDataGridModel = model as LVDataGridModel;
                // For models that are not LVDataGridModel, VisitProperty writes nothing, not even
                // through the base implementation.
                if (lvDataGridModel != null)
                {
                    switch (propertySymbol.Name)
                    {
                        case "IsReadOnly":
                            // Skipping IsReadOnly here prevents it from being written twice,
                            // because GenerateAdditionalData adds it directly.
                            return; // we place IsReadOnly as attribute.
                        default:
                            {
                                base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                                break;
                            }
                    }
                }
            }

            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // The base data is generated first; the grid-specific attributes are added
                // afterwards.
                base.GenerateAdditionalData(model, uiElement, context);

                var lvDataGridModel = model as LVDataGridModel;
                if (lvDataGridModel != null)
                {
                    // add IsReadOnly property as attribute without any interaction.
                    uiElement.AttributePropertyValues.Add("IsReadOnly", lvDataGridModel.IsReadOnly);

                    // The type passed here is the grid's RepresentationType, because the Value
                    // moderated name selects it in GetValriTorOfProperty.
                    ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptorsOfValueProperty(
                        uiElement, context, lvDataGridModel.GetValriTorOfProperty(string.Empty, ValueName));
                }

                // This step runs for any model, grid or not, and emits proxy type descriptors for
                // the TopLeftVisibleCell attached property.
                ProxyPropertyTypeDescriptorHelper.GenerateProxyPropertyTypeDescriptors<TabularProxyTypeResolver>(
                    uiElement, context, "TableProxy_TopLeftVisibleCell",
                    typeof(RuntimeAttachedProperties),
                    "TopLeftVisibleCell",
                    "TopLeftVisibleCellProxyTypeDescriptor");
            }
        }

        /// <summary>
        /// Accepts a binding on Value only when its type could serve as a grid type; the control
        /// type is fixed, whatever data type is bound.
        /// </summary>
        private class DataGridPropertyTypeModerator : PropertyTypeModerator
        {
            private readonly ValriTor _dataGridType;
            private readonly Func<ValriTor, bool> _isAcceptableColumnType;

            public DataGridPropertyTypeModerator(LVDataGridModel dataGridModel, ValriTor dataGridType,
                Func<ValriTor, bool> isAcceptableColumnType) : base(dataGridModel)
            {
                _dataGridType = dataGridType;
                _isAcceptableColumnType = isAcceptableColumnType;
            }

            /// <inheritdoc />
            public override string DefaultProperty => ValueName;

            /// <inheritdoc />
            protected override PropertyBindingBehavior DefaultPropertyBindingBehavior =>
                new PropertyBindingBehavior(_dataGridType);

            protected override PropertyTypeCompatibilityResult IsCompatibleBehaviorCore(string propertyName,
                PropertyBindingBehavior newBehavior)
            {
                // For example, an array of cluster {numeric, string} is Compatible, a 2D array or
                // an empty cluster gives ConversionFailure, and any property other than Value
                // gives NoSuchProperty.
                if (propertyName.Equals(ValueName))
                {
                    var type = newBehavior.DataType;
                    if (type.IsArray() && type.GetRank() == 1)
                    {
                        var elementType = PFTypes.GetElementTypeUsingEphemeral(type);
                        // Empty clusters are rejected here because they would produce a grid with
                        // no columns.
                        if (elementType.IsCluster() && !elementType.IsEmptyCluster() &&
                            elementType.GetFields().ToList().All(t => _isAcceptableColumnType(t.GetDataType())))
                        {
                            return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.Compatible);
                        }
                    }

                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.ConversionFailure);
                }
                else
                {
                    return new PropertyTypeCompatibilityResult(PropertyTypeCompatibility.NoSuchProperty);
                }
            }

            public override Type GetControlTypeBasedOnDataType(ValriTor type)
            {
                // The data type is ignored; every binding maps to the same control type.
                return GetControlType();
            }

            public override ValriTor GetDynamicPropertyType(string propertyName, string moderatedName, ValriTor newtype)
            {
                // The candidate type is used in place of the model's current type, so a proposed
                // binding can be described before it is applied.
                return GetValriTorOfProperty(propertyName, moderatedName, newtype);
            }
        }

        private static Type GetControlType()
        {
            // Used by the moderator, whatever data type is bound.
            return typeof(LVDataGrid);
        }

        /// <inheritdoc />
        HtmlGenerator IHtmlGeneratorProvider.HtmlGenerator => new LVDataGridModelHtmlGenerator();

        /// <summary>
        /// The HTML generator of the data grid: names its element and JSON model kind as its column's generator does
        /// (<see cref="LVDataGridColumnModel"/>); its properties are written through their symbols' generators.
        /// </summary>
        protected class LVDataGridModelHtmlGenerator : PanelControlHtmlGenerator
        {
            /// <inheritdoc />
            public override string JsonModelKind => "niLVDataGrid";

            /// <inheritdoc />
            public override string HtmlElementName => "ni-lv-data-grid";
        }

        /// <inheritdoc />
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            // The base events are kept, and a value-changed event for this grid is appended to the
            // returned list.
            var events = base.SetupDiagramEvents();

            events.Add(new ValueChangedDiagramEvent(this));

            return events;
        }
    }
}
