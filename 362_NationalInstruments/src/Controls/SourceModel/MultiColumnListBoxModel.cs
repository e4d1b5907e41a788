/*
 * Holds the design-time model of a multi-column list box. Its persisted properties are declared as
 * PropertySymbols in the static constructor and are read or written through
 * ImmediateValueOrDefault and SetOrReplaceImmediateValue. ItemsSource values are kept as
 * ValueExpression wrappers: TrySetValue wraps raw values, and the nested serializer unwraps them
 * when writing and rewraps them when parsing. A nested helper shapes the XAML output: it maps
 * Value to a selected-index or selected-indices grid attribute depending on ValueType, drops
 * ItemsSource and fixes several grid attributes. ValueType, AllowMultipleSelection and the type
 * moderator are routed through IListBoxModelAdapterHelper, which reaches this model through the
 * explicit IListBoxModelAdapter members.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Controls.LabVIEW;
using NationalInstruments.Controls.SourceModel.Internal;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.DataValues;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Data model connected to studio MultiColumnListBox.
    /// </summary>
    public class MultiColumnListBoxModel :
        LVDataGridModelBase,
        NationalInstruments.SourceModel.IDataTypeReferenceOwner,
        NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior,
        NationalInstruments.SourceModel.IDirectionalControl,
        IAdaptToType,
        NationalInstruments.Controls.SourceModel.Internal.IListBoxModelAdapter,
        IConfigurationPaneControl
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of the MultiColumnListBoxModel class.
        /// </summary>
        protected MultiColumnListBoxModel()
        {
        }

        #endregion

        #region LVDataGrid Model Stuff

        /// <summary>
        /// Serializes ItemsSource: a ValueExpression is written as its immediate value through the
        /// shared DataValueSerializer, and any other expression goes through the base expression
        /// serializer.
        /// </summary>
        private sealed class ItemsSourcePropertySerializer : PropertyExpressionSerializer
        {
            
            /// <summary>
            /// One static instance serves both Generate and TryParse for every ItemsSource
            /// serialization.
            /// </summary>
            private static readonly DataValueSerializer _valueSerializer = new DataValueSerializer();
            
            public override void
                Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                if (value is ValueExpression valueExpression)
                {
                    _valueSerializer.Generate(symbol, generator, valueExpression.ImmediateValue);
                }
                else
                {
                    base.Generate(symbol, generator, value);
                }
            }

            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                // Parsing always reads a plain data value and wraps whatever was read in a new
                // ValueExpression; the returned flag is the data serializer's own result, so
                // callers must check it before using the value.
                var result = _valueSerializer.TryParse(symbol, parser, out var immediateValue);
                value = new ValueExpression(immediateValue);
                return result;
            }
        }
        /// <summary>
        /// Customizes XAML generation for the list box on top of the shared data-grid helper.
        /// </summary>
        private sealed class MultiColumnListBoxXamlGenerationHelper : LVDataGridXamlGenerationHelperBase
        {
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case "AllowEmptySelection":
                        return DefaultAttributeName(propertyName);
                    case "ItemsSource":
                        return DefaultAttributeName(propertyName);
                    case "Value":
                        // Chooses the grid attribute from the value type: a ValueType for which
                        // IsArray() is true maps to SelectedRowIndices, and any other maps to
                        // SelectedRowIndex. Either name is emitted with an empty namespace.
                        var attributeName = ((MultiColumnListBoxModel) model).ValueType.IsArray()
                            ? DataGrid.SelectedRowIndicesProperty.Name
                            : DataGrid.SelectedRowIndexProperty.Name;
                        return new NameWithNamespace(attributeName, string.Empty);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue,
                TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // The base visit sits inside this check, so properties of any other model type
                // produce no attribute here.
                if (model is MultiColumnListBoxModel)
                {
                    switch (propertySymbol.Name)
                    {
                        // ItemsSource is not emitted: returning here skips the base visit.
                        case "ItemsSource":
                            return;
                        case "AllowEmptySelection":
                            // AllowEmptySelection is copied straight into the element's attributes
                            // under the name AttributeName gives it, without going through the
                            // base visit.
                            uiElement.AttributePropertyValues.Add(AttributeName(model, propertySymbol), propertyValue);
                            return;

                        default:
                            break;
                    }
                    base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
                }
            }

            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                // The base data is generated first, and the three attributes below are assigned
                // afterwards, so they are written last.
                base.GenerateAdditionalData(model, uiElement, context);

                var gridModel = (MultiColumnListBoxModel)model;
                // IsReadOnly follows the model, while full-row selection and collapsed row headers
                // are fixed regardless of model state.
                uiElement.AttributePropertyValues[(NameWithNamespace) "IsReadOnly"] = gridModel.IsReadOnly;
                uiElement.AttributePropertyValues[(NameWithNamespace) "SelectionUnit"] =
                    DataGridSelectionUnit.FullRow;
                uiElement.AttributePropertyValues[(NameWithNamespace) "RowHeaderVisibility"] =
                    Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Attached as a service on ValueTypeSymbol, so a lookup of the control's type gets the
        /// model's current ValueType.
        /// </summary>
        private class MultiColumnListBoxModelTypeProvider : IControlModelTypeProvider
        {
            public ValriTor GetControlType(UIModel controlModel)
            {
                var model = (MultiColumnListBoxModel)controlModel;
                return model.ValueType;
            }
        }
        #endregion

        #region HiddenProperties
        public static readonly PropertySymbol ItemsSourceSymbol;
        public static readonly PropertySymbol AllowEmptySelectionSymbol;
        public static readonly PropertySymbol AllowMultipleSelectionSymbol;
        public static readonly PropertySymbol ValueTypeSymbol;
        public static readonly PropertySymbol ValueSymbol;


        #endregion

        static MultiColumnListBoxModel()
        {
            // ItemsSource has no default value and uses the ValueExpression-aware serializer
            // defined above.
            ItemsSourceSymbol = ExposePropertySymbol<MultiColumnListBoxModel>(
                "ItemsSource",
                null,
                new ItemsSourcePropertySerializer(),
                PropertySymbolAttributes.IncludeSerializationChecksum);
            AllowEmptySelectionSymbol = ExposePropertySymbol<MultiColumnListBoxModel>(nameof(AllowEmptySelection), true);
            AllowMultipleSelectionSymbol = ExposePropertySymbol<MultiColumnListBoxModel>(
                nameof(AllowMultipleSelection),
                false);
            // ValueType defaults to PFTypes.Int32 and Value to -1. GetPropertyType derives Value's
            // runtime type from ValueType, so the two defaults must stay consistent if either
            // changes.
            ValueTypeSymbol = ExposePropertySymbol<MultiColumnListBoxModel>(
                nameof(ValueType),
                PFTypes.Int32);
            ValueSymbol = ExposePropertySymbol<MultiColumnListBoxModel>(
                nameof(Value),
                -1);
            // Ties type lookups for this control to the ValueType property through the nested
            // provider.
            ValueTypeSymbol.AttachService(new MultiColumnListBoxModelTypeProvider(), typeof(MultiColumnListBoxModel));
        }


        #region XML
        private const string MultiColumnListBoxModelName = "MultiColumnListBox";

        /// <summary>
        /// Factory to create the MultiColumnListBoxModel.
        /// </summary>
        /// <param name="info">Element create info for the serialized parse data.</param>
        /// <returns>New instance of MultiColumnListBoxModel.</returns>
        [XmlParserFactoryMethod(MultiColumnListBoxModelName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public static MultiColumnListBoxModel Create(IElementCreateInfo info)
        {
            var element = new MultiColumnListBoxModel();
            // Init populates the new element from the parsed data; because the constructor is
            // protected, creation is left to this factory or to derived classes.
            element.Init(info);
            return element;
        }

        /// <inheritdoc />
        public override XName XmlElementName =>
            XName.Get(MultiColumnListBoxModelName, FrontPanelNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc />
        public override XamlGenerationHelper XamlGenerationHelper =>
            new MultiColumnListBoxXamlGenerationHelper();

        #endregion

        /// <inheritdoc />
        public override Type GetPropertyType(PropertySymbol identifier)
        {
            // Any symbol other than the five handled here falls through to the base
            // implementation.
            switch (identifier.Name)
            {
                case nameof(AllowEmptySelection):
                case nameof(AllowMultipleSelection):
                case nameof(ItemsSource):
                case nameof(ValueType):
                    return identifier.ValueType;
                // Value has no fixed type: it is the runtime type that PFTypes maps from the
                // current ValueType, so changing ValueType changes what Value must hold.
                case nameof(Value):
                    return PFTypes.ValriTorToRuntimeType(ValueType);
            }
            return base.GetPropertyType(identifier);
        }

        #region Type propagation

        /// <summary>
        /// Gets or sets the data type.
        /// </summary>
        public override ValriTor DataGridType
        {
            // Stored under the base class's DataGridTypeSymbol and read back with its default when
            // unset.
            get { return ImmediateValueOrDefault<ValriTor>(DataGridTypeSymbol); }
            set { SetOrReplaceImmediateValue(DataGridTypeSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the data source.
        /// </summary>
        public override IList<ICluster> ItemsSource
        {
            // This setter replaces the immediate value directly, whereas a raw list set through
            // TrySetValue is wrapped in a ValueExpression first.
            get { return ImmediateValueOrDefault<IList<ICluster>>(ItemsSourceSymbol); }
            set { SetOrReplaceImmediateValue(ItemsSourceSymbol, value); }
        }

        /// <inheritdoc />
        public override bool TrySetValue(PropertySymbol symbol, object value)
        {
            // Raw ItemsSource values are wrapped in a ValueExpression, so the stored value matches
            // what ItemsSourcePropertySerializer writes and parses. Values that are already
            // expressions pass through unchanged, and every other property goes straight to the
            // base.
            if (symbol.Name == nameof(ItemsSource))
            {
                if (!(value is PropertyExpression))
                {
                    value = new ValueExpression(value);
                }
            }
            return base.TrySetValue(symbol, value);
        }

        /// <inheritdoc />
        public override ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            var name = symbol.Name;
            // DataGridType owns the types of both the grid-type property and ItemsSource; every
            // other symbol, including Value, reports ValueType.
            if (name == DataGridTypeName || name == nameof(ItemsSource))
            {
                return DataGridType;
            }
            return ValueType;
        }

        #endregion

        #region LVML properties

        /// <summary>
        /// Gets or sets a value indicating whether an empty selection is allowed.
        /// </summary>
        public bool AllowEmptySelection
        {
            get => ImmediateValueOrDefault<bool>(AllowEmptySelectionSymbol);
            set => SetOrReplaceImmediateValue(AllowEmptySelectionSymbol, value);
        }
        /// <summary>
        /// Gets or sets a value indicating whether multiple selection is allowed.
        /// </summary>
        public bool AllowMultipleSelection
        {
            get => ImmediateValueOrDefault<bool>(AllowMultipleSelectionSymbol);
            // Unlike AllowEmptySelection, the setter delegates to IListBoxModelAdapterHelper,
            // which is handed this model and can reach the adapter members such as
            // AllowMultipleSelectionSymbol below.
            set => IListBoxModelAdapterHelper.SetAllowMultipleSelection(this, value);
        }
        /// <summary>
        /// These explicit members expose the model and its symbols to IListBoxModelAdapterHelper
        /// without adding to the public members.
        /// </summary>
        Element IListBoxModelAdapter.LogicalModel => this;

        PropertySymbol IListBoxModelAdapter.AllowMultipleSelectionSymbol => AllowMultipleSelectionSymbol;

        /// <summary>
        /// Gets or sets the data type of the value.
        /// </summary>
        public ValriTor ValueType
        {
            get => ImmediateValueOrDefault<ValriTor>(ValueTypeSymbol);
            // Writes go through IListBoxModelAdapterHelper rather than setting the symbol
            // directly; reads come straight from ValueTypeSymbol.
            set => IListBoxModelAdapterHelper.SetValueType(this, value);
        }
        /// <summary>
        /// Gets or sets the selected row or rows.
        /// </summary>
        public object Value
        {
            get => ImmediateValueOrDefault<object>(ValueSymbol);
            set => SetOrReplaceImmediateValue(ValueSymbol, value);
        }

        PropertySymbol IListBoxModelAdapter.ValueSymbol => ValueSymbol;

        PropertySymbol IListBoxModelAdapter.ValueTypeSymbol => ValueTypeSymbol;
        #endregion

        #region IDirectionalControl
        /// <summary>
        /// The type of the data associated with this control.
        /// </summary>
        public ValriTor RepresentationType
        {
            // Aliases ValueType, so assigning RepresentationType also goes through the helper's
            // SetValueType path.
            get => ValueType;
            set => ValueType = value;
        }
        #endregion
        /// <summary>
        /// Forwards the adapter's type-change notification to the inherited OnTypeChanged.
        /// </summary>
        void IListBoxModelAdapter.OnTypeChanged(ValriTor oldType, ValriTor newType)
        {
            OnTypeChanged(oldType, newType);
        }

        /// <summary>
        /// Returns a moderator from IListBoxModelAdapterHelper bound to this model, creating a new
        /// one on each call.
        /// </summary>
        public PropertyTypeModerator CreateModerator()
        {
            return new IListBoxModelAdapterHelper.ListBoxModelAdapterPropertyTypeModerator(this);
        }
    }
}
