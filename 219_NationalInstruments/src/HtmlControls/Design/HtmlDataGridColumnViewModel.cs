using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Json;
using System.Windows.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Content = NationalInstruments.SourceModel.Content;
using Element = NationalInstruments.SourceModel.Element;

#pragma warning disable CS0618

namespace NationalInstruments.HtmlControls.Design
{
    /// <summary>
    /// Column viewmodel for Html DataGrid
    /// </summary>
    public class HtmlDataGridColumnViewModel : LVDataGridColumnViewModel, IHtmlViewModel, IAllowedInHtmlArrays
    {
        private HtmlConnectionHelper _connectionHelper;
        private bool _isInVisualTree;
        private object _specialView;
        private bool _callBaseModelPropertyChanged;
        private IHtmlViewModel _templateControlViewModel;
        private bool _isInHtml;
        /// <summary>
        /// Maps a column property to a second property whose page JSON must be re-sent when the
        /// first one is set. A value is either a PropertySymbol or a plain property name string.
        /// For example, setting AggregatesEnabled or ValueType re-sends Aggregates, and setting
        /// Index re-sends "fieldName".
        /// </summary>
        private static readonly Dictionary<PropertySymbol, object> DependentProperties = InitializeDependentProperties();

        /// <summary>
        /// Tells whether the component is in visual tree or not.
        /// </summary>
        public bool IsInVisualTree => _isInVisualTree;

        /// <summary>
        /// The connection helper for Html viewmodel.
        /// </summary>
        public IHtmlConnectionHelper ConnectionHelper => _connectionHelper;

        /// <summary>
        /// Constructs instance of HtmlDataGridColumnViewModel.
        /// </summary>
        /// <param name="model">Scc Column model element.</param>
        public HtmlDataGridColumnViewModel(Element model) : base(model)
        {
            // Created once per instance, so ConnectionHelper is non-null for the lifetime of the
            // view model.
            _connectionHelper = new HtmlConnectionHelper(this);
        }

        /// <summary>
        /// Happens when view model is initialized.
        /// </summary>
        protected override void OnInitialized()
        {
            base.OnInitialized();
        }

        /// <summary>
        /// Creats a new UI root element for the IUIViewModel.
        /// </summary>
        /// <returns>Create dummy view.</returns>
        public override object CreateView()
        {
            _specialView = null;

            if (_specialView == null)
            {
                _specialView = new Control();
            }
            return _specialView;
        }

        private void OnModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only changes on this column's own model count. IsReadOnly is forwarded to the hosted
            // cell control; if no template control is attached yet, the change is ignored here.
            if (modelElement == Model)
            {
                switch (propertyName)
                {
                    case "IsReadOnly":
                        if (_templateControlViewModel != null)
                        {
                            _templateControlViewModel.UpdateReadOnly();
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Called when the property IsReadOnly is set.
        /// </summary>
        public void UpdateReadOnly()
        {
            JsonObject jsonProperty;
            var generationContext = new HtmlGenerationContext(HtmlGenerationHints.Runtime);
            // JSON is generated with run-time hints, and the page is updated only when the
            // generator produces a property.
            if (HtmlGenerator.TryGenerateReadOnlyJson(Model, generationContext, out jsonProperty))
            {
                ConnectionHelper.UpdateProperty(jsonProperty);
            }
        }
        /// <summary>
        /// This method is registered with the model through events and is called whenever
        /// a model property change is detected.  
        /// </summary>
        /// <param name="modelElement">The element whose property has changed.</param>
        /// <param name="propertyName">The name of the property that changed.</param>
        /// <param name="transactionItem">The current item in the transaction associated 
        /// with this model change.  This parameter may be null if an item is not available.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (modelElement == Model && propertyName == IDirectionalControlConstants.DirectionalityName)
            {
                //Setting the value of this property causes the property setter to be skipped due to an internal race condition so we set it manually
                UpdateReadOnly();
            }

            // The column-specific handling runs before the base handler whenever the base handler
            // is called.
            _callBaseModelPropertyChanged = true;
            OnModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (_callBaseModelPropertyChanged)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            }
        }
        /// <summary>
        /// Called when property set skips
        /// </summary>
        /// <param name="identifier">Identifier of the property</param>
        /// <param name="value">Value of the property</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            //Table column bound graphs are showing scroll bars when reading properties
            //For example, in the waveform graph, the scrollbar properties are exposed and they did a setproperty  during initialization even though the values are same.
            // So, above code generates json and updates unnecessarily.
            if (identifier != HtmlDataGridColumnModel.ExtrasSymbol && !IsInitializingProxiedObject)
            {
                JsonObject jsonProperty;
                var generationContext = new HtmlGenerationContext(HtmlGenerationHints.Runtime);
                if (HtmlGenerator.TryGeneratePropertyJson(Model, identifier, generationContext, out jsonProperty))
                {
                    ConnectionHelper.UpdateProperty(jsonProperty);
                }
            }

            // Dependent properties are re-sent even when the property's own JSON was skipped
            // above, including for Extras and during proxied-object initialization.
            OnSetProperty(identifier, value, ConnectionHelper);
            // Only these four geometry properties reach the base setter. Every other property is
            // applied only by pushing its JSON to the page.
            switch (identifier.Name)
            {
                case "Width":
                case "Height":
                case "Left":
                case "Top":
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Applies the specified value for the specified symbol to the element proxied by this view model.
        /// </summary>
        /// <param name="identifier">The symbol identifying the property to set.</param>
        /// <param name="value">The value to set the property to.</param>
        public void DoSetProperty(PropertySymbol identifier, object value)
        {
            // Calls the base setter directly, so no property JSON is generated and no dependent
            // properties are re-sent.
            base.SetProperty(identifier, value);
        }

        /// <summary>
        /// Checks whether the IHtmlArrayValue element can be added to HTML model.
        /// </summary>
        public bool CanSetToControl => true;

        /// <summary>
        /// Generates the HTML for the current model element, adds the HTML element to the page, and registers this viewmodel to receive HTML events
        /// </summary>
        public void AddElementToHtml()
        {
            // Throws InvalidCastException if the element is not an HtmlDataGridColumnModel.
            var elementModel = (HtmlDataGridColumnModel)Element;
            _connectionHelper.AddElementToHtml(elementModel);
        }

        /// <summary>
        /// Method that gets called when added to visual tree.
        /// </summary>
        protected override void OnAddedToVisualTree()
        {
            // The flag is set before the base class and the connection helper run, so
            // IsInVisualTree already reads true inside them.
            _isInVisualTree = true;
            base.OnAddedToVisualTree();
            _connectionHelper.OnAddedToVisualTree();
        }

        /// <summary>
        /// Handle the events raised at runtime
        /// </summary>
        /// <param name="eventName">name of the event</param>
        /// <param name="eventData">Data associated with the event</param>
        public void HandleHtmlEvent(string eventName, JsonValue eventData)
        {
        }

        /// <summary>
        /// Returns the identifier for the element.
        /// </summary>
        public ContentId Identifier => ((Content) Element).Identifier;

        /// <summary>
        /// Returns the ElementServices for the element.
        /// </summary>
        public IElementServices ElementServices => ((Element) Element).ElementServices;

        /// <summary>
        /// Whether this element is allowed in array
        /// </summary>
        public bool IsAllowedInArrays => true;

        /// <summary>
        /// Built once per type and shared by all column instances.
        /// </summary>
        private static Dictionary<PropertySymbol, object> InitializeDependentProperties()
        {
            return new Dictionary<PropertySymbol, object>
            {
                [LVDataGridColumnModel.IndexSymbol] = "fieldName",
                [HtmlDataGridColumnModel.AggregatesEnabledSymbol] = HtmlDataGridColumnModel.AggregatesSymbol,
                [LVDataGridColumnModel.ValueTypeSymbol] = HtmlDataGridColumnModel.AggregatesSymbol
            };
        }

        /// <summary>
        /// Gets or sets the bounds of the component
        /// </summary>
        public SMRect Bounds { get; set; }

        /// <summary>
        /// This method is used to generate runtime Html
        /// </summary>
        public void AddToHtml()
        {
            // The flag is set first so that a template control attached later through AddComponent
            // is added to the page at once.
            _isInHtml = true;
            _connectionHelper.AddToHtml();
            AddTemplateControlHtml();
        }
       
        /// <summary>
        /// This method is used to remove Html
        /// </summary>
        public void RemoveFromHtml()
        {
            // The hosted cell control is detached before the column. Clearing the flag stops
            // AddComponent from adding template HTML until AddToHtml runs again.
            _templateControlViewModel?.ConnectionHelper?.PreRemovedFromVisualTree();
            _connectionHelper.PreRemovedFromVisualTree();
            _isInHtml = false;
        }

        /// <summary>
        /// Attaches the specified UI view model object underneath this view model object.
        /// </summary>
        /// <param name="componentViewModel">An IUIViewModel representing the view model of the component to attach.</param>
        public override void AddComponent(IUIViewModel componentViewModel)
        {
            base.AddComponent(componentViewModel);

            var viewModel = componentViewModel as IHtmlViewModel;
            if (viewModel != null)
            {
                // The most recently attached HTML component becomes the cell template. Components
                // that are not IHtmlViewModel are attached only through the base class.
                _templateControlViewModel = viewModel;
                if (_isInHtml)
                {
                    AddTemplateControlHtml();
                }
            }
        }

        /// <summary>
        /// Called when the component model is removed.
        /// </summary>
        /// <param name="owner">Owner of model.</param>
        /// <param name="oldComponent">The removed model object.</param>
        /// <param name="transactionItem">The transaction item associated with this change.</param>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            // With no template control, this comparison is false and nothing else happens.
            // Otherwise the template is detached from the page before the reference is dropped.
            if (_templateControlViewModel?.Model == oldComponent)
            {
                _templateControlViewModel.ConnectionHelper.PreRemovedFromVisualTree();
                _templateControlViewModel = null;
            }
        }

        private void AddTemplateControlHtml()
        {
            var templateViewModel = _templateControlViewModel as IUIViewModel;
            
            if (templateViewModel == null)
            {
                Debug.Fail("Couldn't find an IUIViewModel", "Control not in visual tree, can't find IUIViewModel");
            }
            else
            {
                // The template's view must exist before its HTML is added to the page.
                UIViewModelHelpers.EnsureViewCreated(templateViewModel);
            }
            _templateControlViewModel?.ConnectionHelper.AddToHtml();
        }

        /// <summary>
        /// Method to update the changes done for the html dataview Aggreates to HTML DOM tree.
        /// </summary>
        public void UpdateHtmlAggregates()
        {
            JsonObject jsonProperty;
            var generationContext = new HtmlGenerationContext(HtmlGenerationHints.Runtime);
            // Re-sends only the Aggregates property; the page is updated only when JSON is
            // generated.
            if (HtmlGenerator.TryGeneratePropertyJson(Model, HtmlDataGridColumnModel.AggregatesSymbol, generationContext,
                out jsonProperty))
            {
                ConnectionHelper.UpdateProperty(jsonProperty);
            }
        }

        /// <summary>
        /// Populates the commands of this component.
        /// </summary>
        /// <param name="context">The context that stores the menu items that are currently populated.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.DefaultGroupCommand))
                {
                    context.Add(HtmlDataGridCommands.ColumnHeaderCommand, new TextBoxFactory());
                    context.Add(HtmlDataGridCommands.ColumnAggregatesCommand, CheckBoxFactory.ForConfigurationPane);
                    using (context.AddGroup(HtmlDataGridCommands.ColumnAggregatesHeaderCommand, HtmlDataGridCommands.SubcommandLayoutFactory))
                    {
                        context.Add(HtmlDataGridCommands.EditColumnAggregatesCommand, HtmlDataGridColumnAggregatesVisualFactory.ForConfigurationPane);
                        context.Add(HtmlDataGridCommands.AggregateAlignmentCommand, ChoiceComboBoxFactory.ForConfigurationPane);
                    }
                    
                }              
                
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    HtmlStylingCommands.AddHtmlStylingContent(context,
                        DataGridCommandHelpers.GetCommandForColumnElement);
                }
                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    context.Add(HtmlDataGridCommands.ColumnPinnedCommand, CheckBoxFactory.ForConfigurationPane);
                }

                // The control hosted in the column's cells decides which type-specific groups are
                // added or removed below.
                var columnElement = ((LVDataGridColumnModel)Model).ColumnElement;

                if (columnElement is HtmlDropDownSelectorModel)
                {
                    using (context.AddGroup(ConfigurationPaneCommands.ItemsGroupCommand))
                    {
                        context.Add(HtmlDropDownSelectorViewModel.EditComboValuesCommand,
                            HtmlDataGridColumnSelectorItemsEditorVisualFactory.ForConfigurationPane);
                    }
                    // Drop-down selector columns offer only the bold and italic font styles.
                    DataGridCommands.AddFontCommands(context, SMFontStyles.Bold | SMFontStyles.Italic);
                }

                if (columnElement is INumericModel)
                {
                    // Numeric columns do not offer unit annotation.
                    context.Remove(LiteralCommands.UnitAnnotationCommand);
                }

                if (columnElement is HtmlLVLinearProgressBarModel)
                {
                    // Progress bar columns do not offer the read-only toggle.
                    context.Remove(DataGridCommands.ColumnIsReadOnlyCommand);
                }

                // Always removed, whatever control the column hosts.
                context.Remove(HtmlFlexibleLayoutCommands.FlexibleLayoutControlResizeCommand);

                if (columnElement is HtmlSliderModel)
                {
                    // Slider columns offer no fixed-point or complex representations: eight
                    // integer types plus Double and Single.
                    var numericParameter =
                        new DataTypeCommandParameter
                        {
                            ShowNumericTypes = true,
                            ShowFixedPoint = false,
                            CustomNumericTypes =
                                new List<ValriTor>
                                {
                                    PFTypes.UInt64,
                                    PFTypes.UInt32,
                                    PFTypes.UInt16,
                                    PFTypes.UInt8,
                                    PFTypes.Int64,
                                    PFTypes.Int32,
                                    PFTypes.Int16,
                                    PFTypes.Int8,
                                    PFTypes.Double,
                                    PFTypes.Single
                                }
                        };

                    using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
                    {
                        TypePickerHelpers.AddTypePicker(context,
                            DataGridCommands.NumericTextBoxDataTypeCommand.SetParameter(numericParameter));
                    }
                    
                    using (context.AddGroup(ConfigurationPaneCommands.FormatGroupCommand))
                    {
                        DataGridCommands.AddDisplayFormatContent(context);
                        DataGridCommands.AddDisplayDigitsContent(context);
                    }

                    DataGridCommands.AddSliderScaleContent(context);

                    using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                    {
                        DataGridCommandHelpers.AddColumnElementCommand(context,
                            NumericDesignerCommands.CoercionModeCommandInstance,
                            ChoiceRadioGroupFactory.ForConfigurationPane);
                    }
                }


                // Runs last so it filters everything added above, including content added by the
                // base class.
                HtmlCommandContentHelpers.RemoveCommandsUnsupportedForHtmlPanel(this, context);
            }
        }

        private void OnSetProperty(PropertySymbol symbol, object value, IHtmlConnectionHelper connectionHelper)
        {
            object dependentPropertyValue;
            if (DependentProperties.TryGetValue(symbol, out dependentPropertyValue))
            {
                var generationContext = new HtmlGenerationContext(HtmlGenerationHints.Runtime);

                JsonObject jsonProperty;
                var dependentPropertySymbol = dependentPropertyValue as PropertySymbol;
                if (dependentPropertySymbol != null)
                {
                    if (HtmlGenerator.TryGeneratePropertyJson(Model, dependentPropertySymbol,
                        generationContext, out jsonProperty))
                    {
                        ConnectionHelper.UpdateProperty(jsonProperty);
                    }
                }
                else if (HtmlGenerator.TryGeneratePropertyJson(Model, (string)dependentPropertyValue, null,
                        generationContext, out jsonProperty))
                {
                    ConnectionHelper.UpdateProperty(jsonProperty);
                }
            }    
        }

        /// <summary>
        /// Queries the services implemented by this view model.  If the view model does not implement the service,
        /// the method delegates to the next service provider in the service provider stack.
        /// </summary>
        /// <typeparam name="T">The type of the service to query.</typeparam>
        /// <returns>The service implementation if this view model or a service provider in its stack support the type; 
        /// otherwise, null.</returns>
        public override QueryResult<T> QueryService<T>()
        {
            // Special case: T is IFormatsSupported and underlying VM is a number, return the HTML subset
            if (typeof(IFormatsSupported) == typeof(T))
            {
                // Only numeric text box and slider columns get a restricted format set; all other
                // column controls use the base result.
                if (ColumnElementModel is HtmlNumericTextBoxModel)
                {
                    return new QueryResult<T>(SupportFormatsOfNumericInHtmlDatagrid.Instance as T);
                }
                if (ColumnElementModel is HtmlSliderModel)
                {
                    return new QueryResult<T>(SupportFormatsOfSliderInHtmlDatagrid.Instance as T);
                }
            }

            return base.QueryService<T>();
        }

        private class SupportFormatsOfNumericInHtmlDatagrid : IFormatsSupported
        {
            /// <summary>
            /// Stateless, so one shared instance serves every query.
            /// </summary>
            public static readonly SupportFormatsOfNumericInHtmlDatagrid Instance =
                new SupportFormatsOfNumericInHtmlDatagrid();

            public IEnumerable<NumericDisplayFormat> GetFormatsSupported(ValriTor type)
            {
                // Complex floating-point types get Engineering only, and real floating-point types
                // get Engineering and Decimal. Every other type gets Hex, Binary, Octal and Dec.
                // Each call returns a new collection.
                if (type.IsFloatingPoint())
                {
                    if (type.IsComplex())
                    {
                        return new Collection<NumericDisplayFormat>
                        {
                            NumericDisplayFormat.Engineering
                        };
                    }
                    return new Collection<NumericDisplayFormat>
                    {
                        NumericDisplayFormat.Engineering,
                        NumericDisplayFormat.Decimal
                    };
                }

                return new Collection<NumericDisplayFormat>
                {
                    NumericDisplayFormat.Hexadecimal,
                    NumericDisplayFormat.Binary,
                    NumericDisplayFormat.Octal,
                    NumericDisplayFormat.Decimal
                };
            }
        }

        private class SupportFormatsOfSliderInHtmlDatagrid : IFormatsSupported
        {
            public static readonly SupportFormatsOfSliderInHtmlDatagrid Instance =
                new SupportFormatsOfSliderInHtmlDatagrid();

            public IEnumerable<NumericDisplayFormat> GetFormatsSupported(ValriTor type)
            {
                // Slider columns use the same format set as HTML numeric displays.
                return HtmlNumericDisplayFormats.GetFormatsSupported(type);
            }
        }
    }
}
