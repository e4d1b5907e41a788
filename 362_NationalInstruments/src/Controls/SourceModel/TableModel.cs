using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using MarkupExtension = NationalInstruments.SourceModel.MarkupExtension;
using IProvidePropertyBindingBehavior = NationalInstruments.PanelCommon.SourceModel.IProvidePropertyBindingBehavior;
using ControlsRuntime = NationalInstruments.Controls.Runtime;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Model class for the Table control.
    /// </summary>
    public partial class TableModel : TabularControlModel, IDataTypeReferenceOwner, IProvidePropertyBindingBehavior, IDirectionalControl, IConfigurationPaneControl, IDescribePropertyType, IUIModelContext, IAdaptToType
    {
        #region Member Variables

        /// <summary>
        /// Name"Table" used in source code
        /// </summary>
        private const string TableName = "Table";

        /// <summary>Name of Value Xml element</summary>
        public const string ValueName = "Value";

        /// <summary>The symbol used to store the Value property.</summary>
        public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<TableModel>(ValueName, null);

        /// <summary>Name of Element Type Xml element</summary>
        public const string ElementTypeName = "ElementType";

        /// <summary>The symbol used to store the Element Type property.</summary>
        public static readonly PropertySymbol ElementTypeSymbol = ExposePropertySymbol<TableModel>(ElementTypeName, PFTypes.String);

        /// <summary>Name of Table Element Xml element</summary>
        public const string TableElementName = "TableElement";

        /// <summary>The symbol used to store the TableElement property.</summary>
        public static readonly PropertySymbol TableElementSymbol = ExposePropertySymbol<TableModel>(TableElementName, null);

        /// <summary>Name of IsHeaderEditable Xml element</summary>
        public const string IsHeaderEditableName = "IsHeaderEditable";

        /// <summary>The symbol used to store the IsHeaderEditable property.</summary>
        public static readonly PropertySymbol IsHeaderEditableSymbol =
            ExposePropertySymbol<TableModel>(IsHeaderEditableName, true);

        /// <summary>Name of Column Header Xml element</summary>
        public const string ColumnHeadersName = "ColumnHeaders";

        /// <summary>The symbol used to store the ColumnHeaders property.</summary>
        public static readonly PropertySymbol ColumnHeadersSymbol =
            ExposePropertySymbol<TableModel>(ColumnHeadersName, null, new IndexedDictionarySerializer<string>());

        /// <summary>Name of Row Header Xml element</summary>
        public const string RowHeadersName = "RowHeaders";

        /// <summary>The symbol used to store the RowHeaders property.</summary>
        public static readonly PropertySymbol RowHeadersSymbol =
            ExposePropertySymbol<TableModel>(RowHeadersName, null, new IndexedDictionarySerializer<string>());
        
        /// <summary>Name of Column Width Xml element</summary>
        public const string ColumnWidthsName = "ColumnWidths";

        /// <summary>The symbol used to store the ColumnWidths property.</summary>
        public static readonly PropertySymbol ColumnWidthsSymbol =
            ExposePropertySymbol<TableModel>(ColumnWidthsName, null, new IndexedDictionarySerializer<DataGridLength>());

        /// <summary>Name of Row Heights Xml element</summary>
        public const string RowHeightsName = "RowHeights";

        /// <summary>The symbol used to store the RowHeights property.</summary>
        public static readonly PropertySymbol RowHeightsSymbol =
            ExposePropertySymbol<TableModel>(RowHeightsName, null, new IndexedDictionarySerializer<CellLength>());

        /// <summary>Name of Sorted Columns Xml element</summary>
        public const string SortedColumnsName = "SortedColumns";

        /// <summary>The symbol used to store the SortedColumns property.</summary>
        public static readonly PropertySymbol SortedColumnsSymbol =
            ExposePropertySymbol<TableModel>(SortedColumnsName, null, new IndexedDictionarySerializer<ListSortDirection>());

        /// <summary>
        /// Cell template binding that replaces an explicitly set ValueFormatter. It feeds the
        /// cell's IsAllocated indexer value to the BlankNumericValueFormatter resource and passes
        /// the cell's own formatter, stored under the key ValueFormatter, as the converter
        /// parameter. Both keys must match the resources added in GetTableElementXaml.
        /// </summary>
        private static readonly MarkupExtension _valueFormatterBinding = new MarkupExtension()
        {
            Name = new NameWithNamespace("Binding", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
            Properties =
            {
                {"Path", "[IsAllocated]" },
                {"Converter", new MarkupExtension()
                {
                    Name = new NameWithNamespace("StaticResource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                    Properties =
                    {
                        { new NameWithNamespace("BlankNumericValueFormatter", string.Empty), null }
                    }
                }},
                {"ConverterParameter", new MarkupExtension()
                {
                    Name = new NameWithNamespace("StaticResource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"),
                    Properties =
                    {
                        { new NameWithNamespace("ValueFormatter", string.Empty), null }
                    }
                }}
            }
        };
        #endregion

        #region Constructors

        /// <summary>
        /// Creates a new instance of the <see cref="TableModel"/> class.
        /// </summary>
        private TableModel()
        {
        }
        #endregion

        /// <summary>
        /// Factory the XML parser calls for a Table element in the design namespace. The
        /// constructor is private, so every instance is built here or by the persistence layer and
        /// is always initialized through Init.
        /// </summary>
        [XmlParserFactoryMethod(TableModel.TableName, "http://www.ni.com/Controls.LabVIEW.Design")]
        static public TableModel Create(IElementCreateInfo info)
        {
            TableModel result = new TableModel();
            result.Init(info);
            return result;
        }

        #region Properties

        /// <summary>
        /// Gets or sets the value of the table.
        /// </summary>
        public object Value
        {
            get { return ImmediateValueOrDefault<object>(ValueSymbol); }
            set { SetOrReplaceImmediateValue(ValueSymbol, value); }
        }

        /// <summary>Current Type of data<see cref="ValriTor"/>.</summary>
        public ValriTor ElementType
        {
            get { return ImmediateValueOrDefault<ValriTor>(ElementTypeSymbol); }
            set
            {
                // Read the old type before storing the new one, because HandleElementTypeChanged
                // compares the two to decide whether to clear the value and swap the cell editor.
                var previousValue = ElementType;
                var newValue = value;
                SetOrReplaceImmediateValue(ElementTypeSymbol, newValue);
                // Runs on every assignment, even when the type is unchanged. The comparisons
                // inside then find nothing to swap.
                HandleElementTypeChanged(previousValue, newValue);
            }
        }

        /// <summary>
        /// Gets or sets the <see cref="VisualModel"/> used for the table cells.
        /// </summary>
        public VisualModel TableElement
        {
            get { return (VisualModel)(GetPropertyExpression(TableElementSymbol) as ModelExpression)?.Model; }
            set
            {
                // An editor of the same runtime class is kept, so switching between two numeric
                // types keeps the existing editor and its settings. This dereferences value, so
                // assigning null while an editor exists throws.
                if (TableElement != null && value.GetType() == TableElement.GetType())
                {
                    return;
                }

                // The old editor is removed only when this table owns it. An element owned
                // elsewhere is left in place.
                if (TableElement != null && TableElement.Owner == this)
                {
                    RemoveComponent(TableElement);
                }

                // Directionality is pushed to the new editor before it is added, so a table that
                // is an indicator never gets an input-style cell editor.
                if (value != null)
                {
                    value.SetDirectionality(Directionality);
                    AddComponent(value);
                    SetPropertyExpression(TableElementSymbol, new ModelExpression(value));
                }
            }
        }

        /// <summary>
        /// Gets or sets if the table Header are editable or not.
        /// </summary>
        public bool IsHeaderEditable
        {
            get { return ImmediateValueOrDefault<bool>(IsHeaderEditableSymbol); }
            set { SetOrReplaceImmediateValue(IsHeaderEditableSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the Column Headers Values.
        /// </summary>
        public IDictionary<int, string> ColumnHeaders
        {
            get { return ImmediateValueOrDefault<IDictionary<int, string>>(ColumnHeadersSymbol); }
            set { SetOrReplaceImmediateValue(ColumnHeadersSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the Row Headers Values.
        /// </summary>
        public IDictionary<int, string> RowHeaders
        {
            get { return ImmediateValueOrDefault<IDictionary<int, string>>(RowHeadersSymbol); }
            set { SetOrReplaceImmediateValue(RowHeadersSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the Column Widths Values.
        /// </summary>
        public IDictionary<int, DataGridLength> ColumnWidths
        {
            get { return ImmediateValueOrDefault<IDictionary<int, DataGridLength>>(ColumnWidthsSymbol); }
            set { SetOrReplaceImmediateValue(ColumnWidthsSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the Row Heights Values.
        /// </summary>
        public IDictionary<int, CellLength> RowHeights
        {
            get { return ImmediateValueOrDefault<IDictionary<int, CellLength>>(RowHeightsSymbol); }
            set { SetOrReplaceImmediateValue(RowHeightsSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the Sorted Columns Dictionary.
        /// </summary>
        public Dictionary<int, ListSortDirection> SortedColumns
        {
            get { return ImmediateValueOrDefault<Dictionary<int, ListSortDirection>>(SortedColumnsSymbol); }
            set { SetOrReplaceImmediateValue(SortedColumnsSymbol, value); }
        }

        /// <summary>
        /// Parses the cell template with design-time hints. Returns null when there is no cell
        /// editor.
        /// </summary>
        public DataTemplate GetCellTemplate()
        {
            var xamlElement = GetTableElementXaml(null);

            if (xamlElement != null)
            {
                return (DataTemplate)XamlReader.Parse(xamlElement.ToString());
            }

            return null;
        }
        private void HandleElementTypeChanged(ValriTor oldType, ValriTor newType)
        {
            // The Value property is always a 2D array of the element type. For example, a Double
            // element gives a rank-2 Double array.
            var desiredType = newType.MakeArray(2);
            // The bindable data type is updated first, so later steps see the new array type.
            this.ToBindable().UpdateDataTypeOfProperty(ValueSymbol, desiredType);
            // The value is cleared before the editor changes, so an old value is never fed to an
            // editor of the other kind.
            UpdateTableValueForTypeChange(oldType, newType);
            UpdateTableElementForTypeChange(oldType, newType);
        }

        private void UpdateTableValueForTypeChange(ValriTor oldType, ValriTor newType)
        {
            // XOR is true only when the type crosses between numeric and non-numeric. For example,
            // Int32 to Double keeps the data, while Int32 to String clears it.
            if (newType.IsNumeric() ^ oldType.IsNumeric())
            {
                this.Value = null;
            }
        }

        private void UpdateTableElementForTypeChange(ValriTor oldType, ValriTor newType)
        {
            if (newType.IsNumeric() ^ oldType.IsNumeric())
            {
                // A numeric/text crossing creates a fresh editor of the other kind.
                TableElement = TryGetVisualModelForValriTor(newType);
            }
            // Dereferences TableElement, so an editor must already exist when the type changes. An
            // editor of the same kind is adapted in place, for example when the numeric
            // representation changes.
            if (TableElement.GetControlType() != newType)
            {
                if (TableElement is IAdaptToType adaptable)
                {
                    var bindable = TableElement.ToBindable();
                    adaptable.TryAdaptToType(newType, bindable.DefaultBindableProperty);
                }
            }
        }

        /// <summary>
        /// Numeric types get a numeric text box adapted to the exact type with its buttons hidden.
        /// Every other type gets a string control. Only string and numeric types pass
        /// IsCompatibleType.
        /// </summary>
        private static VisualModel TryGetVisualModelForValriTor(ValriTor type)
        {
            if (type.IsNumeric())
            {
                var numericTextBox = NumericTextBoxModel.Create(ElementCreateInfo.ForNew);
                numericTextBox.TryAdaptToType(type, NumericControlModel.ValueSymbol);
                numericTextBox.ButtonsVisibility = SMVisibility.Collapsed;
                return numericTextBox;
            }
            else
            {
                return StringControlModel.Create(ElementCreateInfo.ForNew);
            }
        }

        /// <summary>
        /// Turning sorting on with no sort state seeds the first column as ascending, so the
        /// runtime always has a sort key. Existing sort state is kept, and turning sorting off
        /// changes nothing.
        /// </summary>
        protected override void CanUserSortColumnsChanging(bool newValue)
        {
            if (newValue)
            {
                if (SortedColumns == null || SortedColumns.Count == 0)
                {
                    SortedColumns = new Dictionary<int, ListSortDirection>()
                    {
                        { 0, ListSortDirection.Ascending }
                    };
                }
            }
        }

        #endregion
        #region Overrides
        /// <summary>
        /// Gets the xml element name of this model.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(TableName, "http://www.ni.com/Controls.LabVIEW.Design"); } }

        /// <summary>
        /// Gets the class that can be used to generate xaml for this model.
        /// </summary>
        public override XamlGenerationHelper XamlGenerationHelper
        {
            get { return new TableXamlGenerationHelper(); }
        }

        /// <summary>
        /// Gets the property type for the specified <see cref="Symbol"/>.
        /// </summary>
        /// <param name="identifier">The symbol for the property.</param>
        /// <returns>The type of the specified property.</returns>
        public override System.Type GetPropertyType(PropertySymbol identifier)
        {
            var name = identifier.Name;
            switch (name)
            {
                // The runtime type of Value comes from the 2D RepresentationType, not from
                // ElementType.
                case ValueName: return PFTypes.ValriTorToRuntimeType(RepresentationType);
                default: return base.GetPropertyType(identifier);
            }
        }

        /// <summary>
        /// Subclasses should call this method to add a component to this Element.
        /// </summary>
        /// <param name="component">The component to add.</param>
        protected override void AddParsedComponent(Element component)
        {
            // Any parsed VisualModel that is not a panel label is taken as the cell editor. If
            // several are parsed, the last one wins.
            base.AddParsedComponent(component);
            //Set TableElement if it is in the TPN ele list
            VisualModel loadedVisual = component as VisualModel;
            if (loadedVisual != null && !(component is IPanelLabel))
                this.TableElement = loadedVisual;
        }

        /// <summary>
        /// Registers the events to track in this element.
        /// </summary>
        protected override IList<IDiagramEvent> SetupDiagramEvents()
        {
            var events = base.SetupDiagramEvents();
            events.Add(new ValueChangedDiagramEvent(this));
            return events;
        }
        #endregion

        #region Xaml Generation Helper

        private TypelessXamlElement GetTableElementXaml(XamlGenerationContext context)
        {
            if (TableElement == null)
            {
                return null;
            }

            // A null context means a design-time call such as GetCellTemplate. A fresh context is
            // built so resources land in the template itself.
            context = context != null ? new XamlGenerationContext(context.Hints, context.IdGeneratorForRuntime)
                : new XamlGenerationContext(XamlGeneratingHints.DesignTime | XamlGeneratingHints.AddId);

            TypelessXamlElement valueFormatter = null;
            var dataTemplate = DataTemplateXamlHelpers.CreateDataTemplate(this.TableElement, context,
                (xaml, helper) =>
                    {
                        // Remove the height and width
                        xaml.AttributePropertyValues.Remove(helper.AttributeName(TableElement, VisualModel.HeightSymbol));
                        // The editor's own size is dropped because the table's row heights and
                        // column widths size each cell.
                        xaml.AttributePropertyValues.Remove(helper.AttributeName(TableElement, VisualModel.WidthSymbol));

                        /* Remove the ValueFormatter property and replace it with a binding to the internal
                         * value formatter only if it was explicitly set.
                         */
                        var element = xaml.ElementPropertyValues.FirstOrDefault(e => e.Key.Name == "ValueFormatter");
                        // FirstOrDefault on a dictionary returns a default pair, so a null Key
                        // means the editor has no explicit formatter. In that case nothing is
                        // replaced and no resources are added.
                        if (element.Key != null)
                        {
                            xaml.ElementPropertyValues.Remove(element.Key);
                            xaml.AttributePropertyValues[element.Key] = _valueFormatterBinding;
                            valueFormatter = element.Value as TypelessXamlElement;
                        }
                    });
            // add the ValueFormatter as a static resource
            if( valueFormatter != null)
            {
                // Both resources are local to the data template, so each template resolves its own
                // ValueFormatter.
                using (context.CreateLocalResourceHelper(dataTemplate, false))
                {
                    context.LocalResourceHelper.AddKeyedResource("ValueFormatter", valueFormatter);
                    // add the BlankNoValueFormatter as a static resource
                    context.LocalResourceHelper.AddKeyedResource("BlankNumericValueFormatter",
                        new TypelessXamlElement(new NameWithNamespace("BlankNumericValueFormatter", ReflectionHelpers.GetXmlnsFromType(typeof(BlankNumericValueFormatter)))));
                }
            }
            
            return dataTemplate;
        }

        public PropertyTypeModerator CreateModerator()
        {
            return new LVTablePropertyTypeModerator(this);
        }

        #endregion

        #region IDirectionalControl Implementation

        public Directionality Directionality
        {
            // Directionality is derived only from IsReadOnly. Read-only means an output.
            get { return IsReadOnly ? Directionality.Output : Directionality.Input; }
            set
            {
                // The editor is updated before the equality check, so it follows the table even
                // when the table's own direction is unchanged.
                var directionalControl = TableElement as IDirectionalControl;
                if (directionalControl != null)
                {
                    directionalControl.Directionality = value;
                }
                var currentDirectionality = Directionality;
                if (value != currentDirectionality)
                {
                    // The change is enlisted before IsReadOnly is set, so the transaction records
                    // the Directionality change.
                    TransactionRecruiter.EnlistPropertyChanged(this, IDirectionalControlConstants.DirectionalityName);
                    IsReadOnly = value == Directionality.Output;
                }
                if (value == Directionality.Input)
                {
                    // Setting the table to an input always turns off user sorting.
                    CanUserSortColumns = false;
                }
            }
        }

        #endregion

        #region IDataTypeReferenceOwner Implementation

        void IDataTypeReferenceOwner.SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            RepresentationType = dataType;
        }

        ValriTor IDataTypeReferenceOwner.GetOwnedDataType(PropertySymbol symbol)
        {
            return RepresentationType;
        }

        #endregion

        #region ITypeReference Implementation

        /// <summary>
        /// Sets the represented NI Type and updates all relevant properties.
        /// </summary>
        public ValriTor RepresentationType
        {
            // Always a 2D array of ElementType, wrapped as a typedef when this model needs one.
            get { return this.MakeTypedefIfNeeded(ElementType.MakeArray(2)); }
            set
            {
                // Only rank-2 arrays of string or numeric elements are accepted. Any other type
                // throws.
                if (!LVTablePropertyTypeModerator.IsCompatibleType(value))
                {
                    throw new InvalidOperationException(String.Format("{0} is an invalid type for Table.", value));
                }
                // Only the element type is stored, and the array rank is implied.
                ElementType = value.GetElementType();
            }
        }
        public event TypeChangeEventHandler TypeChanged;
        protected virtual void OnTypeChanged(ValriTor oldType, ValriTor newType)
        {
            TypeChanged?.Invoke(this, new TypeChangeEventArgs(oldType, newType));
        }

        #endregion

        #region ITypeDependencies Implementation

        public IEnumerable<ValriTor> DependentTypes
        {
            get { return RepresentationType.ToEnumerable(); }
        }

        #endregion

        #region IDescribePropertyType Implementation

        public ValriTor GetValriTorOfProperty(string propertyName, string moderatedName)
        {
            // Only the Value property has a type here. Every other name reports Unset.
            return (moderatedName == ValueName) ? RepresentationType : ValriTor.Unset;
        }

        #endregion

        #region IUIModelContext Implementation
        /// <summary>
        /// Content added to the scope of this context.
        /// </summary>
        public void AddToContext(IEnumerable<UIModel> addedModels)
        {
        }

        /// <summary>
        /// Content removed from the scope of this context.
        /// </summary>
        public void RemoveFromContext(IEnumerable<Tuple<UIModel, IUIModelContext>> removedContent)
        {
        }

        ///<inheritdoc/>
        public string CreateUniqueName(string desiredName, UIModel modelToAdd)
        {
            // Names are returned unchanged. The table does not enforce unique names among its
            // contents.
            return desiredName;
        }

        #endregion
    }
}
