using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// This class is the base class for all Designer Wizards and provides some
    /// common functionalities.
    /// </summary>
    internal abstract class DesignerWizard : IDesignerWizard, IServiceProvider
    {
        private IDesignerWizardContext _context;
        private object _options;
        private EventHandler<EventArgs> _optionChanged;

        /// <summary>
        /// Gets how to update components after the wizard has been run.
        /// </summary>
        public abstract DesignerWizardDependency UpdateDependency
        {
            get;
        }

        /// <summary>
        /// Runs the wizard.
        /// </summary>
        /// <param name="mode">The mode in which to run the wizard.</param>
        /// <returns>True if the operation succeeded, false otherwise.</returns>
        public abstract bool Run(DesignerWizardMode mode);

        /// <summary>
        /// Creates a new instance of the <c>DesignerWizard</c> class based
        /// on the given <c>DesignerWizardContext</c> object.
        /// </summary>
        /// <param name="context">The object from which to retrieve environment information.</param>
        protected DesignerWizard(IDesignerWizardContext context)
        {
            ParameterCheck.ValidateNotNull(context, "context");
            _context = context;
            _options = null;
        }

        /// <summary>
        /// Provides information about the environment in which the Designer
        /// Wizard is executing.
        /// </summary>
        /// <value>The <c>DesignerWizardContext</c> object that holds the
        /// environment information.</value>
        public IDesignerWizardContext Context
        {
            get
            {
                return _context;
            }
        }

        /// <summary>
        /// Returns the Designer Host that the wizard is using.
        /// </summary>
        /// <value>The Designer Host that the wizard is using.</value>
        public DesignerHost Host
        {
            get
            {
                return Context.Host;
            }
        }

        /// <summary>
        /// Returns an object representing the current selected component.
        /// </summary>
        /// <value>A DaqComponent object representing the current selected component.</value>
        public DaqComponent Component
        {
            get
            {
                return Context.Component;
            }
        }

        /// <summary>
        /// Gets the DAQ component data type that the current selected
        /// component represents.
        /// </summary>
        public Type ComponentDataType
        {
            get
            {
                DaqComponentTemplate templateInfo = DaqComponentTemplate.FromComponent(Component);
                if (templateInfo == null)
                {
                    throw ExceptionBuilder.FailedToRetriveDaqComponentTemplateInfo();
                }

                return templateInfo.DataType;
            }
        }

        /// <summary>
        /// Returns the name of the current selected component.
        /// </summary>
        /// <value>The name of the current selected component.</value>
        public string ComponentName
        {
            get
            {
                return Host.GetName(Component);
            }
        }

        /// <summary>
        /// The options for this Designer Wizard.
        /// </summary>
        /// <value>The options for this Designer Wizard.</value>
        object IDesignerWizard.Options
        {
            get
            {
                if (_options == null)
                {
                    _options = new OptionTypeDescriptor(this);
                }

                return _options;
            }
        }

        /// <summary>
        /// Provides functionality to retrieve the model host services.
        /// </summary>
        /// <param name="serviceType">The System.Type of the service object to retrieve.</param>
        /// <returns>An IDesignerHost that represents the wizard's host services, if any are available; otherwise a null reference (Nothing in Visual Basic).</returns>
        public virtual object GetService(Type serviceType)
        {
            ParameterCheck.NoValidation(serviceType, "serviceType");
            object service = null;
            if (serviceType != null && Host != null)
            {
                service = Host.GetService(serviceType);
            }

            return service;
        }

        /// <summary>
        /// Shows context sensitive help for this Designer Wizard.
        /// </summary>
        public void ShowHelp()
        {
            DesignUtility.ShowHelp(this, "FUsingNETDAQComponent");
        }

        /// <summary>
        /// Occurs when an option has been changed.
        /// </summary>
        public event EventHandler<EventArgs> OptionChanged
        {
            add
            {
                _optionChanged += value;
            }

            remove
            {
                _optionChanged -= value;
            }
        }

        /// <summary>
        /// Raises the OptionChanged event.
        /// </summary>
        protected void OnOptionChanged()
        {
            OnOptionChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Raises the OptionChanged event.
        /// </summary>
        /// <param name="e">An EventArgs object that contains the event data.</param>
        protected virtual void OnOptionChanged(EventArgs e)
        {
            ParameterCheck.NoValidation(e, "e");
            if (_optionChanged != null)
            {
                _optionChanged(this, e);
            }
        }

        /// <summary>
        /// Validates that the name is a valid variable identifier and that it
        /// is unique in the current scope.
        /// </summary>
        /// <param name="name">The name to validate.</param>
        protected void ValidateComponentName(string name)
        {
            ParameterCheck.NoValidation(name, "name");
            Host.ValidateComponentName(name);
        }

        /// <summary>
        /// Validates that the name is a valid method identifier and that it
        /// is unique in the current scope.
        /// </summary>
        /// <param name="name">The name to validate.</param>
        protected void ValidateEventHandlerName(string name)
        {
            ParameterCheck.NoValidation(name, "name");
            Host.ValidateMethodName(name);
        }

        /// <summary>
        /// Generates code for event handlers that are associated with the
        /// item that the DAQ component represents.
        /// </summary>
        /// <param name="handlers">The object that contains the information for the event handlers to generate.</param>
        protected void GenerateEventHandlers(DesignerWizardEventHandler[] handlers)
        {
            ParameterCheck.ValidateNotNull(handlers, "handlers");
            if (handlers.Length > 0)
            {
                foreach (DesignerWizardEventHandler handler in handlers)
                {
                    Host.AddEventHandler(handler.Component, handler.EventName, handler.HandlerName, handler.HandlerStatements);
                }

                DesignerWizardEventHandler lastHandler = handlers[handlers.Length - 1];
                Host.ShowEventHandler(lastHandler.Component, lastHandler.EventName);
            }
        }

        /// <summary>
        /// Generates code for methods that are associated with the
        /// item that the DAQ component represents.
        /// </summary>
        /// <param name="methods">The object that contains the information for the methods to generate.</param>
        protected void GenerateMethods(DesignerWizardMethod[] methods)
        {
            ParameterCheck.ValidateNotNull(methods, "methods");
            if (methods.Length > 0)
            {
                foreach (DesignerWizardMethod method in methods)
                {
                    Host.AddMethod(method.MethodName, method.ParamTypes, method.ParamNames, method.MethodStatements);
                }
            }
        }

        /// <summary>
        /// Creates a component for preview purposes.
        /// </summary>
        /// <param name="componentType">The type of the component to create.</param>
        /// <returns>The component created.</returns>
        protected IComponent CreatePreviewComponent(string componentType)
        {
            ParameterCheck.ValidateNotEmpty(componentType, "componentType");
            IComponent previewComponent = null;
            Type previewComponentType = Host.GetType(componentType);
            if (previewComponentType == null)
            {
                throw ExceptionBuilder.FailedToRetrieveTypeReference();
            }

            previewComponent = Activator.CreateInstance(previewComponentType) as IComponent;
            if (previewComponent == null)
            {
                throw ExceptionBuilder.FailedToCreateComponentInstance();
            }

            return previewComponent;
        }

        /// <summary>
        /// Creates a component for preview or actual use depending on the
        /// given context.
        /// </summary>
        /// <param name="context">The context in which to create the component.</param>
        /// <param name="componentType">The type of the component to create.</param>
        /// <returns>The component created.</returns>
        protected TComponent CreateComponent<TComponent>(DesignerWizardUpdateContext context, string componentType)
            where TComponent : class, IComponent
        {
            ParameterCheck.ValidateEnum(context, "context");
            ParameterCheck.ValidateNotEmpty(componentType, "componentType");

            TComponent newComponent = null;
            switch (context)
            {
                case DesignerWizardUpdateContext.Preview:
                    {
                        newComponent = CreatePreviewComponent<TComponent>(componentType);
                        break;
                    }

                case DesignerWizardUpdateContext.Project:
                    {
                        newComponent = Host.CreateComponent(componentType) as TComponent;
                        if (newComponent == null)
                        {
                            throw ExceptionBuilder.FailedToCreateComponentInstance();
                        }

                        break;
                    }

                default:
                    {
                        throw ExceptionBuilder.UnaccountedViewContextValue();
                    }
            }

            return newComponent;
        }

        /// <summary>
        /// Create a component with a designated name for preview or actual use
        /// depending on the given context.
        /// </summary>
        /// <param name="context">The context in which to create the component.</param>
        /// <param name="componentType">The type of the component to create.</param>
        /// <param name="name">The designated name of the component to create.</param>
        /// <returns>The component created.</returns>
        public TComponent CreateComponent<TComponent>(DesignerWizardUpdateContext context, string componentType, string name)
            where TComponent : class, IComponent
        {
            ParameterCheck.ValidateEnum(context, "context");
            ParameterCheck.ValidateNotEmpty(componentType, "componentType");
            ParameterCheck.ValidateNotEmpty(name, "name");

            TComponent newComponent = null;
            switch (context)
            {
                case DesignerWizardUpdateContext.Preview:
                    {
                        newComponent = CreatePreviewComponent<TComponent>(componentType);
                        break;
                    }

                case DesignerWizardUpdateContext.Project:
                    {
                        newComponent = Host.CreateComponent(componentType, name) as TComponent;
                        if (newComponent == null)
                        {
                            throw ExceptionBuilder.FailedToCreateComponentInstance();
                        }

                        break;
                    }

                default:
                    {
                        throw ExceptionBuilder.UnaccountedViewContextValue();
                    }
            }

            return newComponent;
        }

        /// <summary>
        /// Creates a component for preview purposes.
        /// </summary>
        /// <param name="componentType">The type of the component to create.</param>
        /// <returns>The component created.</returns>
        private TComponent CreatePreviewComponent<TComponent>(string componentType)
            where TComponent : class, IComponent
        {
            ParameterCheck.ValidateNotEmpty(componentType, "componentType");
            Type previewComponentType = Host.GetType(componentType);
            if (previewComponentType == null)
            {
                throw ExceptionBuilder.FailedToRetrieveTypeReference();
            }

            TComponent previewComponent = Activator.CreateInstance(previewComponentType) as TComponent;
            if (previewComponent == null)
            {
                throw ExceptionBuilder.FailedToCreateComponentInstance();
            }

            return previewComponent;
        }

        /// <summary>
        /// Provide a mechanism to expose Designer Wizard options to the
        /// property browser.
        /// </summary>
        private class OptionTypeDescriptor : ICustomTypeDescriptor
        {
            private DesignerWizard _wizard;

            /// <summary>
            /// Creates a new instance of the <c>OptionTypeDescriptor</c> class
            /// based on the specified parameters.
            /// </summary>
            /// <param name="wizard">The wizard from which to retrieve options.</param>
            public OptionTypeDescriptor(DesignerWizard wizard)
            {
                ParameterCheck.ValidateNotNull(wizard, "wizard");
                _wizard = wizard;
            }

            /// <summary>
            /// Returns a type converter for this object.
            /// </summary>
            /// <returns>The converter.</returns>
            TypeConverter ICustomTypeDescriptor.GetConverter()
            {
                return TypeDescriptor.GetConverter(_wizard, true);
            }

            /// <summary>
            /// Returns an event descriptor for events of this object, using
            /// the specified attributes as a filter.
            /// </summary>
            /// <param name="attributes">An array of attributes to use as a filter. This can be a null reference (Nothing in Visual Basic).</param>
            /// <returns>
            /// An <c>EventDescriptorCollection</c> that represents the filtered
            /// events for this object.
            /// </returns>
            EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
            {
                ParameterCheck.NoValidation(attributes, "attributes");
                return TypeDescriptor.GetEvents(_wizard, attributes, true);
            }

            /// <summary>
            /// Returns the events for this object.
            /// </summary>
            /// <returns>
            /// An <c>EventDescriptorCollection</c> that represents the events for this object.
            /// </returns>
            EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
            {
                return TypeDescriptor.GetEvents(_wizard, true);
            }

            /// <summary>
            /// Returns the name for this object.
            /// </summary>
            /// <returns>The component name.</returns>
            string ICustomTypeDescriptor.GetComponentName()
            {
                return TypeDescriptor.GetComponentName(_wizard, true);
            }

            /// <summary>
            /// Returns the owner of the specified property.
            /// </summary>
            /// <param name="pd">A PropertyDescriptor to locate the owner for.</param>
            /// <returns>
            /// Returns an Object that owns the specified property.
            /// </returns>
            object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
            {
                ParameterCheck.NoValidation(pd, "pd");
                return _wizard;
            }

            /// <summary>
            /// Returns the attributes for this class instance.
            /// </summary>
            /// <returns>
            /// An System.ComponentModel.AttributeCollection with the attributes
            /// for this object.
            /// </returns>
            AttributeCollection ICustomTypeDescriptor.GetAttributes()
            {
                return TypeDescriptor.GetAttributes(_wizard, true);
            }

            /// <summary>
            /// Returns a collection of property descriptors for the object
            /// represented by this type descriptor.
            /// </summary>
            /// <param name="attributes">An array of attributes to use as a filter. This can be a null reference (Nothing in Visual Basic).</param>
            /// <returns>
            /// A PropertyDescriptorCollection that represents the filtered
            /// properties for this object.
            /// </returns>
            PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
            {
                ParameterCheck.NoValidation(attributes, "attributes");
                PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(_wizard, attributes, true);
                return FilterProperties(descriptors);
            }

            /// <summary>
            /// Returns the properties for this instance of a component.
            /// </summary>
            /// <returns>
            /// A PropertyDescriptorCollection that represents the properties
            /// for this component instance.
            /// </returns>
            PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
            {
                PropertyDescriptorCollection descriptors = TypeDescriptor.GetProperties(_wizard, true);
                return FilterProperties(descriptors);
            }

            /// <summary>
            /// Keeps only the properties that are marked as Designer Wizard
            /// options and wraps them for the property browser.
            /// </summary>
            /// <param name="properties">The properties to filter.</param>
            /// <returns>The Designer Wizard option properties.</returns>
            private static PropertyDescriptorCollection FilterProperties(PropertyDescriptorCollection properties)
            {
                ParameterCheck.NoValidation(properties, "properties");
                List<PropertyDescriptor> options = new List<PropertyDescriptor>();
                foreach (PropertyDescriptor property in properties)
                {
                    DesignerWizardOptionAttribute optionAttribute = property.Attributes[typeof(DesignerWizardOptionAttribute)] as DesignerWizardOptionAttribute;
                    if (optionAttribute != null && optionAttribute.IsOption)
                    {
                        options.Add(new OptionPropertyDescriptor(property));
                    }
                }

                return new PropertyDescriptorCollection(options.ToArray());
            }

            /// <summary>
            /// Returns an editor of the specified type for this object.
            /// </summary>
            /// <param name="editorBaseType">A Type that represents the editor for this object.</param>
            /// <returns>An instance of the requested editor type, or a null reference (Nothing in Visual Basic) if an editor cannot be found.</returns>
            object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
            {
                ParameterCheck.NoValidation(editorBaseType, "editorBaseType");
                return TypeDescriptor.GetEditor(_wizard, editorBaseType, true);
            }

            /// <summary>
            /// Returns the default property for this object.
            /// </summary>
            /// <returns>
            /// A PropertyDescriptor that represents the default property for this object,
            /// or a null reference (Nothing in Visual Basic) if this object does not have
            /// properties.
            /// </returns>
            PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
            {
                return TypeDescriptor.GetDefaultProperty(_wizard, true);
            }

            /// <summary>
            /// Returns the default event for this object.
            /// </summary>
            /// <returns>
            /// An EventDescriptor that represents the default event for this object,
            /// or a null reference if this object does not have events.
            /// </returns>
            EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
            {
                return TypeDescriptor.GetDefaultEvent(_wizard, true);
            }

            /// <summary>
            /// Returns the class name for this type.
            /// </summary>
            /// <returns>
            /// The fully qualified name of the class represented by this type descriptor.
            /// </returns>
            string ICustomTypeDescriptor.GetClassName()
            {
                return TypeDescriptor.GetClassName(_wizard, true);
            }
        }

        /// <summary>
        /// Wraps an existing PropertyDescriptor to expose it as a Designer
        /// Wizard option.
        /// </summary>
        private class OptionPropertyDescriptor : PropertyDescriptor
        {
            private PropertyDescriptor _pd;

            /// <summary>
            /// Creates a new instance of the <c>OptionPropertyDescriptor</c>
            /// class based on the specified parameters.
            /// </summary>
            /// <param name="pd">The PropertyDescriptor object from which to retrieve the attributes.</param>
            [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "2", Justification = "The constructor calls the parameter check method to validate the parameters.")]
            public OptionPropertyDescriptor(PropertyDescriptor pd)
                : base(pd)
            {
                ParameterCheck.ValidateNotNull(pd, "pd");
                _pd = pd;
            }

            /// <summary>
            /// Indicates whether resetting an object changes its value.
            /// </summary>
            /// <param name="component">The component to test for reset capability.</param>
            /// <returns>
            /// true if resetting the component changes its value; otherwise false.
            /// </returns>
            public override bool CanResetValue(object component)
            {
                ParameterCheck.NoValidation(component, "component");
                return _pd.CanResetValue(component);
            }

            /// <summary>
            /// Gets the type of the component this property is bound to.
            /// </summary>
            /// <value>
            /// A System.Type that represents the type of component this property is bound to.
            /// </value>
            public override Type ComponentType
            {
                get
                {
                    return _pd.ComponentType;
                }
            }

            /// <summary>
            /// Gets the current value of the property on a component.
            /// </summary>
            /// <param name="component">The component with the property for which.</param>
            /// <returns>
            /// The value of a property for a given component.
            /// </returns>
            public override object GetValue(object component)
            {
                ParameterCheck.NoValidation(component, "component");
                return _pd.GetValue(component);
            }

            /// <summary>
            /// Gets a value indicating whether this property is read-only.
            /// </summary>
            /// <value>
            /// true if the property is read-only; otherwise, false.
            /// </value>
            public override bool IsReadOnly
            {
                get
                {
                    return _pd.IsReadOnly;
                }
            }

            /// <summary>
            /// Gets the type of the property.
            /// </summary>
            /// <value>
            /// A System.Type that represents the type of the property.
            /// </value>
            public override Type PropertyType
            {
                get
                {
                    return _pd.PropertyType;
                }
            }

            /// <summary>
            /// Resets the value for this property of the component to the default
            /// value.
            /// </summary>
            /// <param name="component">The component with the property value that is to be reset to the default value.</param>
            public override void ResetValue(object component)
            {
                ParameterCheck.NoValidation(component, "component");
                _pd.ResetValue(component);
            }

            /// <summary>
            /// Sets the value of the component to a different value.
            /// </summary>
            /// <param name="component">The component with the property value that is to be set.</param>
            /// <param name="value">The new value.</param>
            public override void SetValue(object component, object value)
            {
                ParameterCheck.NoValidation(component, "component");
                ParameterCheck.NoValidation(value, "value");
                DesignerWizard wizard = component as DesignerWizard;
                if (wizard != null && _pd.PropertyType == typeof(string))
                {
                    string newValue = value as string;

                    // For string type Designer Wizard options, we use control names to
                    // ensure that there is no duplicates
                    PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(wizard);
                    foreach (PropertyDescriptor pd in properties)
                    {
                        if (pd.PropertyType == typeof(string) && pd.Name != _pd.Name)
                        {
                            string existingValue = pd.GetValue(wizard) as string;
                            if (existingValue == newValue)
                            {
                                throw ExceptionBuilder.DuplicateControlName();
                            }
                        }
                    }
                }

                _pd.SetValue(component, value);
            }

            /// <summary>
            /// Determines a value indicating whether the value of this property
            /// needs to be persisted.
            /// </summary>
            /// <param name="component">The component with the property to be examined for persistence.</param>
            /// <returns>
            /// false in all cases.
            /// </returns>
            public override bool ShouldSerializeValue(object component)
            {
                ParameterCheck.NoValidation(component, "component");

                // We do not persist these types of properties
                return false;
            }
        }
    }
}
