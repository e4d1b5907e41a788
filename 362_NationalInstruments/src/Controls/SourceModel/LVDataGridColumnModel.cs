using System;
using System.ComponentModel;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using Path = System.IO.Path;
using System.Windows.Markup;
using System.Windows.Controls;



namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// An IXamlGenerable model that represents a DataGridColumn in the control reference model
    /// </summary>
    public class LVDataGridColumnModel : UIComponentModel, IXamlGenerable, IDataTypeReferenceOwner
    {
        #region Constants
        private const string LVDataGridColumnName = "LVDataGridColumn";

        /// <summary>
        /// XAML Attribute name for the Header type
        /// </summary>
        public const string HeaderName = "Header";

        /// <summary>
        /// Name for the sort direction symbol that the column should sort its data in.
        /// </summary>
        public const string SortDirectionName = "SortDirection";

        /// <summary>
        /// XAML Attribute Name for the Index.  This is a bit confusing as we use the term Index in LabVIEW for 1 based indexing.
        /// The LVDataGridColumnModels use 0 based indexing, hence Index is correct here.
        /// </summary>
        public const string IndexName = "Index";

        /// <summary>
        /// XAML Attribute name for the Value Type.
        /// </summary>
        public const string ValueTypeName = "ValueType";

        /// <summary>
        /// XAML Attribute name for the Width.
        /// </summary>
        public const string WidthName = "Width";

        /// <summary>
        /// XAML Attribute name for the ReadOnly flag.
        /// </summary>
        public const string IsReadOnlyName = "IsReadOnly";

        /// <summary>
        /// Name of the Content Element serialized symbol
        /// </summary>
        public const string ColumnElementName = "ColumnElement";
        #endregion

        #region DynamicProperties

        /// <summary>
        /// Identifier for the Header symbol.
        /// </summary>
        public static readonly PropertySymbol HeaderSymbol = ExposePropertySymbol<LVDataGridColumnModel>(
            HeaderName, LocalizationHelpers.TodoLocalize("DataGridColumn"));

        /// <summary>
        /// Identifier for the SortDirection symbol.
        /// </summary>
        public static readonly PropertySymbol SortDirectionSymbol = ExposePropertySymbol<LVDataGridColumnModel>(
            SortDirectionName, null);

        /// <summary>
        /// Identifier for the Index symbol.
        /// </summary>
        public static readonly PropertySymbol IndexSymbol = ExposePropertySymbol<LVDataGridColumnModel>(
            IndexName, 0);

        /// <summary>
        /// Identifier for the ValueType symbol
        /// </summary>
        public static readonly PropertySymbol ValueTypeSymbol = ExposePropertySymbol<LVDataGridColumnModel>(
            ValueTypeName, PFTypes.String);

        /// <summary>
        /// Identifier for the Width symbol
        /// </summary>
        public static readonly PropertySymbol WidthSymbol = ExposePropertySymbol<LVDataGridColumnModel>(
            WidthName, new DataGridLength(20.0));

        /// <summary>
        /// Identifier for the IsReadOnly symbol
        /// </summary>
        public static readonly PropertySymbol IsReadOnlySymbol = ExposePropertySymbol<LVDataGridColumnModel>(
            IsReadOnlyName, false);

        /// <summary>
        /// Identifier for the ColumnElement symbol.
        /// </summary>
        public static readonly PropertySymbol ColumnElementSymbol =
            ExposePropertySymbol<LVDataGridColumnModel>(ColumnElementName, null);
        #endregion

        /// <summary>
        /// Gets or sets the Header.
        /// </summary>
        /// <value>A string containing the Header.</value>
        public string Header
        {
            get { return ImmediateValueOrDefault<string>(HeaderSymbol); }
            set { SetOrReplaceImmediateValue(HeaderSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the SortDirection.
        /// </summary>
        /// <value>A ListSortDirection determining if the column will sort ascending, descending or not at all.</value>
        public ListSortDirection? SortDirection
        {
            get { return ImmediateValueOrDefault<ListSortDirection?>(SortDirectionSymbol); }
            set { SetOrReplaceImmediateValue(SortDirectionSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the Index.
        /// </summary>
        /// <value>An int containing the Index.</value>
        public int Index
        {
            get { return ImmediateValueOrDefault<int>(IndexSymbol); }
            set { SetOrReplaceImmediateValue(IndexSymbol, value); }
        }

        /// <summary>
        /// Gets or sets the value type of the column.
        /// </summary>
        /// <value>An ValriTor representing the type of data that this column holds.</value>
        public ValriTor ValueType
        {
            get { return ImmediateValueOrDefault<ValriTor>(ValueTypeSymbol); }
            set
            {
                SetOrReplaceImmediateValue(ValueTypeSymbol, value);
                // A column not yet placed in a grid has no owner to refresh; DataGridOwner casts
                // Owner and would throw for an owner that is not a LVDataGridModelBase.
                if (Owner != null)
                {
                    DataGridOwner.RegenerateDataType();
                }
            }
        }

        /// <summary>
        /// Gets or sets the width of the column.
        /// </summary>
        /// <value>A double containing the desired size in logical pixels.</value>
        public DataGridLength Width
        {
            get { return ImmediateValueOrDefault<DataGridLength>(WidthSymbol); }
            set { SetOrReplaceImmediateValue(WidthSymbol, value); }
        }

        /// <summary>
        /// [Default=false] Determines if a column element is readonly and the user cannot modify the data.
        /// </summary>
        /// <value>True when the column element should no longer allow input from the user.</value>
        public bool IsReadOnly
        {
            get { return ImmediateValueOrDefault<bool>(IsReadOnlySymbol); }
            set
            {
                // Directionality is updated on the cell control before the flag is stored, using
                // the same mapping as the ColumnElement setter: true gives DataSource, false gives
                // DataSink.
                IDirectionalControl directionalControl = ColumnElement as IDirectionalControl;
                if (directionalControl != null)
                {
                    directionalControl.Directionality = value ? Directionality.Source : Directionality.Sink;
                }
                SetOrReplaceImmediateValue(IsReadOnlySymbol, value);
            }
        }

        /// <summary>
        /// Gets or sets the column element. This component gets rendered within each cell of the column.
        /// </summary>
        /// <value>The column element.</value>
        public VisualModel ColumnElement
        {
            get { return (GetPropertyExpression(ColumnElementSymbol) as ModelExpression)?.Model as VisualModel; }
            set
            {
                // A column element of the same runtime type as the current one is ignored, so
                // reassigning an equivalent control keeps the existing instance and its settings.
                // The type check dereferences value, so a null value is only reached when no
                // element is set yet.
                if (ColumnElement != null && value.GetType() == ColumnElement.GetType())
                {
                    return;
                }

                if (ColumnElement != null)
                {
                    var visualComponent = ColumnElement;
                    // Only an element this column owns is detached; type change handlers are
                    // unhooked before removal so the old element stops pushing its type into
                    // ValueType.
                    if (visualComponent.Owner == this)
                    {
                        UnregisterForTypeChangeEventsIfPossible();
                        RemoveComponent(visualComponent);
                    }
                }

                if (value != null)
                {
                    // The old element's control type is captured before the new one is attached,
                    // so the new control can adapt to the data type the column already carried.
                    // With no previous element this is Void.
                    var defaultColumnValueType = ColumnElement == null ? PFTypes.Void : ColumnElement.GetControlType();
                    
                    AddComponent(value);
                    SetPropertyExpression(ColumnElementSymbol, new ModelExpression(value));
                    
                    var defaultBindableProperty = value.ToBindable().DefaultBindableProperty;
                    if (defaultBindableProperty != null)
                    {
                        // At this point ColumnElement already returns the new value, because the
                        // property expression was set just above; adaptation and ValueType
                        // therefore come from the new control.
                        var adaptToType = ColumnElement as IAdaptToType;
                        adaptToType?.TryAdaptToType(defaultColumnValueType, defaultBindableProperty);

                        // Setting ValueType here also asks the owning grid to regenerate its data
                        // type when the column has an owner.
                        ValueType = ColumnElement.GetControlType();
                    }

                    // Read-only columns make the cell control a data source (display only);
                    // editable columns make it a data sink so it accepts user input. The same
                    // mapping is applied in the IsReadOnly setter.
                    var directionalControl = ColumnElement as IDirectionalControl;
                    if (directionalControl != null)
                    {
                        directionalControl.Directionality = IsReadOnly ? Directionality.Source : Directionality.Sink;
                    }

                    // Registration happens last so the TypeChanged events raised by the adaptation
                    // above do not re-enter this column while it is still being set up.
                    RegisterForTypeChangeEventsIfPossible();
                }
            }
        }

        private void RegisterForTypeChangeEventsIfPossible()
        {
            var adaptToType = ColumnElement as IAdaptToType;
            if (adaptToType != null)
            {
                adaptToType.TypeChanged += this.AdaptTypeColumnElementOnTypeChanged;
                
                // Event subscriptions are not part of the persisted model, so the change is
                // enlisted in the transaction to let undo and redo add or remove the handler to
                // match.
                this.TransactionRecruiter.EnlistNonPersistedElementChange(
                    this,
                    "ElementTypeChanged",
                    adaptToType,
                    adaptToType,
                    (halt, reason) => RegisterUndoRedoCallback(halt, reason),
                    TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Undo of a registration must also restore a subscription removed by an undo of the
        /// unregistration path, so Undo subscribes and Redo unsubscribes here; this mirrors
        /// UnregisterUndoRedoCallback with the reasons swapped.
        /// </summary>
        private void RegisterUndoRedoCallback(IAdaptToType adaptToType,
            TransactionItemCallbackReason reason)
        {
            if (reason == TransactionItemCallbackReason.Undo)
            {
                adaptToType.TypeChanged += this.AdaptTypeColumnElementOnTypeChanged;
            }
            else if (reason == TransactionItemCallbackReason.Redo)
            {
                adaptToType.TypeChanged -= this.AdaptTypeColumnElementOnTypeChanged;
            }
        }

        private void UnregisterForTypeChangeEventsIfPossible()
        {
            var adaptToType =
                ColumnElement as IAdaptToType;
            if (adaptToType != null)
            {
                adaptToType.TypeChanged -= this.AdaptTypeColumnElementOnTypeChanged;

                this.TransactionRecruiter.EnlistNonPersistedElementChange(
                    this,
                    "ElementTypeChanged",
                    adaptToType,
                    adaptToType,
                    (halt, reason) => UnregisterUndoRedoCallback(halt, reason),
                    TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Undoing an unregistration puts the handler back and redoing removes it again, matching
        /// the direct call in UnregisterForTypeChangeEventsIfPossible.
        /// </summary>
        private void UnregisterUndoRedoCallback(IAdaptToType adaptToType,
            TransactionItemCallbackReason reason)
        {
            if (reason == TransactionItemCallbackReason.Redo)
            {
                adaptToType.TypeChanged += this.AdaptTypeColumnElementOnTypeChanged;
            }
            else if (reason == TransactionItemCallbackReason.Undo)
            {
                adaptToType.TypeChanged -= this.AdaptTypeColumnElementOnTypeChanged;
            }
        }

        /// <summary>
        /// ValueType is only written when the type really differs, because every write can trigger
        /// a grid data type regeneration and an undo record.
        /// </summary>
        private void AdaptTypeColumnElementOnTypeChanged(object sender, TypeChangeEventArgs typeChangeEventArgs)
        {
            var newControlType = ColumnElement.GetControlType();
            if (!Equals(newControlType, ValueType))
            {
                ValueType = newControlType;
            }
        }

        /// <summary>
        /// Generates all of the XAML elements, attributes, markup extensions
        /// and property elements for the column element as a DataTemplate.
        /// Returns null if there is no column element.
        /// </summary>
        private TypelessXamlElement GetColumnElementXaml(XamlGenerationContext context)
        {
            if (ColumnElement != null)
            {
                var columnElement = ColumnElement;
                // A fresh context is created so the cell template gets its own generation state;
                // with no caller context, as from RegenerateDataTemplate, schema compliant vector
                // output is used.
                context = context != null
                    ? new XamlGenerationContext(context.Hints, context.IdGeneratorForRuntime)
                    : new XamlGenerationContext(XamlGeneratingHints.SchemaCompliant | XamlGeneratingHints.VectorElement);

                return DataTemplateXamlHelpers.CreateDataTemplate(columnElement, context, (elementXaml, elementHelper) =>
                {
                    //If the element has no explicit font size, the column's content font is applied to it.
                    if (!elementXaml.HasNamedAttribute("FontSize") &&
                        ContentFontSetting != null)
                    {
                        XamlGenerationHelper.AddFontAttributesToXaml(elementXaml,
                            ContentFont);
                        // Text decorations are only emitted for string controls, which are the
                        // cells that render text with them.
                        if (ColumnElement is StringControlModel)
                        {
                            XamlGenerationHelper.GenerateTextDecorationsToXaml(elementXaml, ContentFont);
                        }
                    }
                });
            }
            return null;
        }

        /// <summary>
        /// Generates a DataTemplate for this column's column element.
        /// </summary>
        /// <returns>A DataTemplate for this column's column element.</returns>
        public DataTemplate RegenerateDataTemplate()
        {
            TypelessXamlElement dataTemplate = this.GetColumnElementXaml(null);
            if (dataTemplate != null)
            {
                // The generated template is turned into a live DataTemplate by parsing its XAML
                // text, so anything the generator writes must be valid markup the XamlReader can
                // resolve.
                return (DataTemplate)XamlReader.Parse((dataTemplate).ToString());
            }
            return null;
        }

        /// <summary>
        /// Gets the helper that generates the XAML representation of this element.
        /// </summary>
        /// <value></value>
        public virtual XamlGenerationHelper XamlGenerationHelper
        {
            get
            {
                return new LVDataGridColumnXamlGenerator();
            }
        }


        #region IDataTypeReferenceOwner interface implementation

        /// <summary>
        /// Sets the data type owned by this column.
        /// </summary>
        /// <param name="dataType">The new data type.</param>
        /// <param name="symbol">The property symbol.</param>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            ValueType = dataType;
        }

        /// <summary>
        /// Gets the data type owned by this column.
        /// </summary>
        /// <param name="symbol">The property symbol.</param>
        /// <returns>The value type of the column.</returns>
        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return ValueType;
        }

        #endregion

        #region Serialization

        /// <summary>
        /// Gets the XName of the element as it would appear in xml
        /// </summary>
        /// <value></value>
        public override XName XmlElementName
        {
            get { return XName.Get(LVDataGridColumnName, FrontPanelNamespaceSchema.ParsableNamespaceName); }
        }

        /// <summary>
        /// Factory method for deserializing the object.
        /// </summary>
        /// <param name="info">The info for this element parsing operation</param>
        /// <returns>A newly constructed LVDataGridColumn</returns>
        [XmlParserFactoryMethod(LVDataGridColumnName, FrontPanelNamespaceSchema.ParsableNamespaceName)]
        public new static LVDataGridColumnModel Create(IElementCreateInfo info)
        {
            LVDataGridColumnModel dataGridColumnModel = new LVDataGridColumnModel();
            dataGridColumnModel.Init(info);
            return dataGridColumnModel;
        }

        /// <summary>
        /// Called after the element has been created to initialize it.
        /// </summary>
        /// <param name="info">The creation information.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // Schedule us to initialize when the references are fixed up.
            if (info.ForParse)
            {
                // Type change handlers are hooked only after parsing finishes, when the column
                // element reference has been resolved; during Init the ColumnElement expression
                // may not yet point at a model.
                info.FixupRegistrar.RegisterParseCompleteFixup(this,
                    (element, services) => ((LVDataGridColumnModel) element).RegisterForTypeChangeEventsIfPossible());
            }
        }
        #endregion
        
        /// <summary>
        /// Queries the specified service, to get back an appropriate reference to that service.
        /// </summary>
        /// <typeparam name="T">A type parameter defining the requested service.</typeparam>
        /// <returns>A QueryResult defining the result of the Services query, and a reference to the service if it could be found.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(INumericModel))
            {
                // Numeric queries are answered by the cell control, so a column holding a numeric
                // control can be treated as one. A non-numeric element gives a null result.
                return new QueryResult<T>(ColumnElement as T);
            }
            return base.QueryService<T>();
        }
        
        internal LVDataGridModelBase DataGridOwner => (LVDataGridModelBase)this.Owner;

        #region XamlGenerationHelper
        /// <summary>
        /// A XamlGenerationHelper used to generate the data grid column.
        /// </summary>
        private class LVDataGridColumnXamlGenerator : PanelControlXamlGenerationHelper
        {
            /// <summary>
            /// Gets the name of the attribute for a specified property on a specified model.
            /// </summary>
            /// <param name="model">The model that the attribute name is being used in.</param>
            /// <param name="propertyName">The property name.</param>
            /// <returns>The name of the attribute for the property.</returns>
            public override NameWithNamespace AttributeName(UIModel model, PropertySymbol propertyName)
            {
                switch (propertyName.Name)
                {
                    case IndexName:
                        // The zero based Index is written to the runtime as ItemValueIndex, which
                        // selects which field of the row value this column shows.
                        return new NameWithNamespace("ItemValueIndex", string.Empty);
                    case IsReadOnlyName:
                    case HeaderName:
                    case SortDirectionName:
                        return DefaultAttributeName(propertyName);
                    default:
                        return base.AttributeName(model, propertyName);
                }
            }

            /// <summary>
            /// Generates additional Xaml that needs to be added to the element.
            /// </summary>
            /// <param name="model">IXamlGenerable to generate additional Xaml for.</param>
            /// <param name="uiElement">The uiElement that represents this model.</param>
            /// <param name="context">The current Xaml generation context.</param>
            public override void GenerateAdditionalData(UIModel model, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                base.GenerateAdditionalData(model, uiElement, context);

                var columnModel = model as LVDataGridColumnModel;
                // The column element becomes the CellTemplate property instead of a child;
                // VisitComponent skips it so it is not emitted twice.
                TypelessXamlElement cellTemplate = columnModel.GetColumnElementXaml(context);
                uiElement.ElementPropertyValues.Add(new NameWithNamespace("LVDataGridColumn.CellTemplate", uiElement.ParsedType.Namespace), cellTemplate);

                var typeExtension = new NationalInstruments.SourceModel.MarkupExtension
                {
                    Name = new NameWithNamespace("Type", "http://schemas.microsoft.com/winfx/2006/xaml")
                };
                // The column value type is emitted as an x:Type markup extension, so the runtime
                // DefaultValueProvider can create default cell values of the matching CLR type.
                Type runtimeType = PFTypes.ValriTorToRuntimeType(columnModel.ValueType);
                typeExtension.Properties.Add(new NameWithNamespace(runtimeType.Name, ReflectionHelpers.GetXmlnsFromType(runtimeType)), null);

                TypelessXamlElement defaultValueProvider = XamlGenerationHelper.CreateTypelessElementForType(typeof(DefaultValueProvider));
                defaultValueProvider.AttributePropertyValues.Add(new NameWithNamespace("ElementType", ReflectionHelpers.GetXmlnsFromType(typeof(DefaultValueProvider))), typeExtension);
                uiElement.ElementPropertyValues.Add(new NameWithNamespace("DefaultColumnTypeValueProvider", uiElement.ParsedType.Namespace), defaultValueProvider);
            }

            /// <summary>
            /// Visits a component of the model; the column element is generated as the cell template instead.
            /// </summary>
            /// <param name="model">The model the component belongs to.</param>
            /// <param name="component">The component being visited.</param>
            /// <param name="uiElement">The uiElement that is being modified.</param>
            /// <param name="context">The current Xaml generation context.</param>
            public override void VisitComponent(UIModel model, UIModel component, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                if (component != (model as LVDataGridColumnModel).ColumnElement)
                {
                    base.VisitComponent(model, component, uiElement, context);
                }
            }

            /// <summary>
            /// Gets the control type.
            /// </summary>
            /// <value></value>
            public override Type ControlType => typeof(LVDataGridColumn);

            /// <summary>
            /// Visits the exposed properties on a model.
            /// </summary>
            /// <param name="model">The model the properties belong to.</param>
            /// <param name="propertySymbol">Identifier of the property being visited.</param>
            /// <param name="propertyValue">The property being visited.</param>
            /// <param name="uiElement">The uiElement that is being modified.</param>
            /// <param name="context">The context while generating these properties.</param>
            public override void VisitProperty(UIModel model, PropertySymbol propertySymbol, PropertyExpression propertyValue, TypelessXamlElement uiElement, XamlGenerationContext context)
            {
                var columnModel = model as LVDataGridColumnModel;
                if (columnModel == null)
                {
                    return;
                }

                switch (propertySymbol.Name)
                {
                    case WidthName:
                        // Width is written directly as a DataGridLength instead of going through
                        // the base property visitor.
                        uiElement.AttributePropertyValues.Add(new NameWithNamespace(WidthName, string.Empty), columnModel.Width);
                        return;
                    case ColumnElementName:
                        return;
                    case SortDirectionName:
                        // An unset sort direction writes no attribute, so the runtime keeps its
                        // own default of not sorting.
                        if (columnModel.SortDirection.HasValue)
                        {
                            uiElement.AttributePropertyValues.Add(DefaultAttributeName(propertySymbol), columnModel.SortDirection);
                        }
                        return;
                }
                base.VisitProperty(model, propertySymbol, propertyValue, uiElement, context);
            }

            /// <summary>
            /// Gets a value indicating whether this control has skins.
            /// </summary>
            public override bool HasSkins => false;
        }
        #endregion

        /// <summary>
        /// The HTML generator of the data grid column: names its element and JSON model kind (after the model's name, as the
        /// panel's other generators do); its properties are written through their symbols' generators.
        /// </summary>
        protected class LVDataGridColumnModelHtmlGenerator : PanelControlHtmlGenerator
        {
            /// <inheritdoc />
            public override string JsonModelKind => "niLVDataGridColumn";

            /// <inheritdoc />
            public override string HtmlElementName => "ni-lv-data-grid-column";

            /// <summary>
            /// The column's index is internal: written ("index") only when the generation asks for internal properties
            /// (219's HTML grid sends each column's index and field name so).
            /// </summary>
            protected override bool TryGenerateJsonProperty(string propertyName, PropertyExpression propertyExpression, JsonPropertyGenerationContext context)
            {
                if (propertyName == IndexName)
                {
                    return context.Hints.AreFlagsSet(HtmlGenerationHints.FlaggedAsInternalProperty) && context.AutoGenerateValue("index");
                }

                return base.TryGenerateJsonProperty(propertyName, propertyExpression, context);
            }
        }
    }
}
