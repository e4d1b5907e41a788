using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using EnvDTE;
using EnvCodeFunction = EnvDTE.CodeFunction;
using Microsoft.VisualStudio.Shell.Design.Serialization;
using NationalInstruments.MeasurementStudio;

namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    /// <summary>
    /// <para><see cref="NationalInstruments.DAQmx.ComponentModel.Design.DesignerHost"/> class wraps 
    /// <see cref="System.ComponentModel.Design.IDesignerHost"/> service providing simpler and more
    /// generic interface to its services as well as provides other useful utilities related to Windows
    /// Forms designer of Visual Studio.</para>
    /// </summary>
    public class DesignerHost : IServiceProvider
    {
        #region Member variables

        // an empty placeholder array of objects for passing as arguments
        private static readonly object[] EmptyArguments = new object[0];

        // a IDesignerHost instance wrapped by this instance
        private IDesignerHost _host;

        #endregion

        #region Construction

        /// <overloads>
        /// <para>Initializes a new instance of the <see cref="NationalInstruments.DAQmx.ComponentModel.Design.DesignerHost"/> class.</para>
        /// </overloads>
        /// <param name="host">
        /// <para>A <see cref="IDesignerHost"/> instance that will be wrapped by the
        /// <see cref="NationalInstruments.DAQmx.ComponentModel.Design.DesignerHost"/> instance.</para>
        /// </param>
        /// <exception cref="System.ArgumentNullException"><c>host</c> is null.</exception>
        public DesignerHost(IDesignerHost host)
        {
            //
            // argument validation
            //

            ParameterCheck.ValidateNotNull(host, "host");

            //
            // save argument and dependency information
            //
            _host = host;
        }

        #endregion

        #region Properties

        /// <summary>
        /// <para>Gets the container for the contents of this designer.</para>
        /// </summary>
        public IContainer Container
        {
            get { return _host.Container; }
        }

        /// <summary>
        /// <para>Gets the type of designer (if any) that matches one of the
        /// <see cref="NationalInstruments.DAQmx.ComponentModel.Design.DesignerType"/> enumeration
        /// constants.</para>
        /// </summary>
        public DesignerType DesignerType
        {
            get
            {
                //
                // determine designer type
                //
                DesignerType type = DesignerType.Unknown;
                // Every Windows Forms root (Form, UserControl) derives from Control; any other
                // root is reported as Unknown.
                if (RootComponent is Control)
                {
                    type = DesignerType.WindowsForms;
                }

                return type;
            }
        }

        /// <summary>
        /// <para>Retrieves the root component that is being designed.</para>
        /// </summary>
        public IComponent RootComponent
        {
            get { return _host.RootComponent; }
        }

        #endregion

        #region Public methods

        /// <overloads>
        /// <para>Adds an event handler to the root component.</para>
        /// </overloads>
        /// <param name="component">
        /// A <see cref="IComponent"/>-derived instance for
        /// which handler method will be added</param>
        /// <param name="eventName">
        /// <para>A string representing the name of the <see cref="IComponent"/>-derived
        /// instance's event for which handler method will be added.</para>
        /// </param>
        /// <param name="handlerStatements">
        /// <para>A collection (<see cref="System.CodeDom.CodeStatementCollection"/>) of statements
        /// to be added to the handler method.</para>
        /// </param>
        /// <exception cref="System.ArgumentNullException"><paramref name="component"/> is 
        /// null.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="eventName"/> is null or
        /// empty.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="handlerStatements"/> is null.</exception>
        public void AddEventHandler(IComponent component, string eventName, CodeStatementCollection handlerStatements)
        {
            //
            // argument validation
            //

            ParameterCheck.ValidateNotNull(component, "component");
            ParameterCheck.ValidateNotEmpty(eventName, "eventName");
            ParameterCheck.ValidateNotNull(handlerStatements, "handlerStatements");

            // Name choice is left to the event binding service, so the result follows the
            // designer's own naming rules rather than the suffix scheme of the string overload.
            string eventHandlerName = CreateEventHandlerName(component, eventName);

            AddEventHandler(component, eventName, eventHandlerName, handlerStatements);
        }

        /// <overloads>
        /// <para>Adds an event handler to the root component.</para>
        /// </overloads>
        /// <param name="component">
        /// A <see cref="IComponent"/>-derived instance for
        /// which handler method will be added</param>
        /// <param name="eventName">
        /// <para>A string representing the name of the <see cref="IComponent"/>-derived
        /// instance's event for which handler method will be added.</para>
        /// </param>
        /// <param name="handlerName">
        /// <para>A string representing the event handler method's name.</para>
        /// </param>
        /// <param name="handlerStatements">
        /// <para>A collection (<see cref="System.CodeDom.CodeStatementCollection"/>) of statements
        /// to be added to the handler method.</para>
        /// </param>
        /// <exception cref="System.ArgumentNullException"><paramref name="component"/> is 
        /// null.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="eventName"/> is null or
        /// empty.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="handlerName"/> is null or
        /// empty.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="handlerStatements"/> is null.</exception>
        /// <exception cref="System.InvalidOperationException"> Cannot retrieve <see cref="System.ComponentModel.Design.IEventBindingService"/>
        /// or <see cref="ComponentModel.EventDescriptor"/> or <see cref="ComponentModel.PropertyDescriptor"/>.</exception>
        public void AddEventHandler(IComponent component, string eventName, string handlerName, CodeStatementCollection handlerStatements)
        {
            ParameterCheck.ValidateNotNull(component, "component");
            ParameterCheck.ValidateNotEmpty(eventName, "eventName");
            ParameterCheck.ValidateNotEmpty(handlerName, "handlerName");
            ParameterCheck.ValidateNotNull(handlerStatements, "handlerStatements");

            //
            //  Create event handler method by setting the event handler name to the property value
            //
            StubEventHandler(component, eventName, handlerName);

            //
            // retrieve class declaration
            //
            CodeTypeDeclaration typeDeclaration = GetCodeTypeDeclaration();
            // GetCodeTypeDeclaration throws when the declaration is missing, so this branch is
            // always taken.
            if (typeDeclaration != null)
            {
                // retrieve method
                CodeMemberMethod method = GetEventHandlerMethod(typeDeclaration, handlerName);
                // The handler is only found if StubEventHandler made the designer add it to the
                // declaration. When it is not found, the statements are dropped without any error.
                if (method != null)
                {
                    // add code statements to the method
                    AddEventHandler(typeDeclaration, method, handlerStatements);
                }
            }
        }

        /// <summary>
        /// <para>Adds a method to the designer's class.</para>
        /// </summary>
        /// <param name="methodName">
        /// <para>A string representing the method's name.</para>
        /// </param>
        /// <param name="paramTypes">
        /// An array of <see cref="System.Type"/> objects representing types of the method's parameters.
        /// </param>
        /// <param name="paramNames">
        /// An array of strings representing the method's parameter names.
        /// </param>
        /// <param name="methodStatements">
        /// <para>A collection (<see cref="CodeStatementCollection"/>) of statements
        /// to be added to the method.</para>
        /// </param>
        /// <exception cref="System.ArgumentException"><paramref name="methodName"/> is null or
        /// empty.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="methodStatements"/> is null.</exception>
        public void AddMethod(string methodName, Type[] paramTypes, string[] paramNames, CodeStatementCollection methodStatements)
        {
            //
            // argument validation
            //

            ParameterCheck.ValidateNotEmpty(methodName, "methodName");
            ParameterCheck.ValidateNotNull(methodStatements, "methodStatements");

            //
            // retrieve class declaration
            //
            CodeTypeDeclaration typeDeclaration = GetCodeTypeDeclaration();
            if (typeDeclaration != null)
            {
                #region add new method member to class declaration

                CodeMemberMethod method = new CodeMemberMethod();
                // name parameters
                method.Name = methodName;
                // These settings are informational. InsertMethodCode always adds a private method
                // and only reads ReturnType and Parameters.
                method.Attributes = MemberAttributes.Private;
                method.ReturnType = new CodeTypeReference(typeof(void));
                method.Parameters.Clear();
                // Only as many parameters as the shorter of the two arrays are emitted. With 3
                // types and 2 names, 2 parameters are created. A null array throws here, because
                // neither array is validated.
                for (int iParam = 0; iParam < paramTypes.Length && iParam < paramNames.Length; iParam++)
                    method.Parameters.Add(new CodeParameterDeclarationExpression(paramTypes[iParam], paramNames[iParam]));

                #endregion

                //
                // add source code to the new method
                //
                AddMethod(typeDeclaration, method, methodStatements);
            }
        }

        /// <overloads>
        /// <para>Creates a <see cref="System.ComponentModel.Design.DesignerTransaction"/>.</para>
        /// </overloads>
        /// <param name="transactionName">
        /// <para>A string representing the transaction's name.</para>
        /// </param>
        /// <returns>
        /// <para>A <see cref="System.ComponentModel.Design.DesignerTransaction"/> instance that
        /// is created for the underlying <see cref="System.ComponentModel.Design.IDesignerHost"/>.</para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="transactionName"/> is null.</exception>
        public DesignerTransaction CreateTransaction(string transactionName)
        {
            ParameterCheck.ValidateNotNull(transactionName, "transactionName");
            return _host.CreateTransaction(transactionName);
        }

        /// <overloads>
        /// <para>Creates a component of the specified type.</para>
        /// </overloads>
        ///
        /// <param name="type">
        /// <para>A string informing the specified type.</para>
        /// </param>
        ///
        /// <returns>
        /// The component.
        /// </returns>
        ///
        /// <exception cref="System.ArgumentException"><paramref name="type"/> is null or empty.</exception>
        /// <exception cref="System.InvalidOperationException">Type resolution.</exception>
        public IComponent CreateComponent(string type)
        {
            ParameterCheck.ValidateNotEmpty(type, "type");

            IComponent component = null;
            Type typeReference = GetType(type);
            if (typeReference != null)
            {
                component = CreateComponent(typeReference);
            }

            return component;
        }

        /// <summary>
        /// <para>Creates a component of the specified type, with the specified
        /// name and assigns it to the designer container.</para>
        /// </summary>
        /// <param name="type">
        /// <para>A string representing the specified type.</para>
        /// </param>
        /// <param name="name">
        /// <para>A string representing the specified name.</para>
        /// </param>
        /// <returns>
        /// <para>A <see cref="System.ComponentModel.IComponent"/> represents created
        /// component of the specified name and type. </para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="type"/> is null or empty.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="name"/> is null or empty.</exception>
        /// <exception cref="System.InvalidOperationException">Type resolution.</exception>
        public IComponent CreateComponent(string type, string name)
        {
            ParameterCheck.ValidateNotEmpty(type, "type");
            ParameterCheck.ValidateNotEmpty(name, "name");

            IComponent component = null;
            Type typeReference = GetType(type);
            if (typeReference != null)
            {
                component = CreateComponent(typeReference, name);
            }

            return component;
        }

        /// <summary>
        /// <para>Creates a component of the specified type.</para>
        /// </summary>
        /// <param name="type">
        /// <para>A <see cref="System.Type"/> object representing the specified
        /// type.</para>
        /// </param>
        /// <returns>
        /// <para>A <see cref="System.ComponentModel.IComponent"/> represents created
        /// component of the specified type. </para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="type"/> is null.</exception>
        public IComponent CreateComponent(Type type)
        {
            ParameterCheck.ValidateNotNull(type, "type");

            // create the new component
            IComponent component = _host.CreateComponent(type);
            if (component != null)
            {
                // intialize the component
                InitializeComponent(component);
            }

            return component;
        }

        /// <summary>
        /// <para>Creates a component of the specified type, with the specified
        /// name and assigns it to the designer container.</para>
        /// </summary>
        /// <param name="type">
        /// <para>A <see cref="System.Type"/> object representing the specified
        /// type.</para>
        /// </param>
        /// <param name="name">
        /// <para>A string representing the specified name.</para>
        /// </param>
        /// <returns>
        /// <para>A <see cref="System.ComponentModel.IComponent"/> represents created
        /// component of the specified name and type. </para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="type"/> is null.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="name"/> is null.</exception>
        public IComponent CreateComponent(Type type, string name)
        {
            ParameterCheck.ValidateNotNull(type, "type");
            ParameterCheck.ValidateNotEmpty(name, "name");

            // create the new component
            IComponent component = _host.CreateComponent(type, name);
            if (component != null)
            {
                // intialize the component
                InitializeComponent(component);
            }

            return component;
        }

        /// <summary>
        /// <para>Generates a valid name for the specified type.</para>
        /// </summary>
        /// <param name="type">
        /// <para>A string representing the specified type.</para>
        /// </param>
        /// <returns>
        /// <para>A <see cref="System.String"/> represents generated name. </para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="type"/> is null or empty.</exception>
        /// <exception cref="System.InvalidOperationException">Type resolution.</exception>
        public string CreateComponentName(string type)
        {
            ParameterCheck.ValidateNotEmpty(type, "type");

            string name = null;
            Type typeReference = GetType(type);
            if (typeReference != null)
            {
                name = CreateComponentName(typeReference);
            }

            return name;
        }

        /// <summary>
        /// <para>Generates an appropriate component name for the specified type.</para>
        /// </summary>
        /// <param name="type">
        /// <para>A <see cref="System.Type"/> object representing the specified
        /// type.</para>
        /// </param>
        /// <returns>
        /// <para>A <see cref="System.String"/> represents generated name. </para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="type"/> is null.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="type"/> is invalid.</exception>
        public string CreateComponentName(Type type)
        {
            ParameterCheck.ValidateNotNull(type, "type");

            INameCreationService nameCreationService = GetService<INameCreationService>();
            if(nameCreationService == null)
            {
                throw ExceptionBuilder.MissingService<INameCreationService>();
            }

            return nameCreationService.CreateName(_host.Container, type);
        }

        /// <overloads>
        /// <para>Creates a valid event handler name.</para>
        /// </overloads>
        /// <param name="componentName">
        /// <para>A string representing the name of the component for which handler is being created.</para>
        /// </param>
        /// <param name="eventName">
        /// <para>A string representing the name of the event for which handler is being created.</para>
        /// </param>
        /// <returns>
        /// <para>A <see cref="System.String"/> instance representing the name of the handler method. </para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="componentName"/> is null.</exception>
        /// <exception cref="System.ArgumentException">Cannot generate new handler name.</exception>
        public string CreateEventHandlerName(string componentName, string eventName)
        {
            ParameterCheck.ValidateNotEmpty(componentName, "componentName");
            ParameterCheck.ValidateNotEmpty(eventName, "eventName");

            // The first candidate is "component_event", for example "button1_Click". On a clash,
            // the numbering starts at 0: "button1_Click0", "button1_Click1" and so on, until a
            // name is not among the class's current methods.
            string eventHandlerName = string.Format(CultureInfo.InvariantCulture, "{0}_{1}", componentName, eventName);
            string[] methodNames = GetTypeMethodNames();
            // The methods are read from the source file's code model, not from the CodeDom
            // declaration, so names added by hand in the editor are also avoided.
            if (DesignUtility.ArrayContains(methodNames, eventHandlerName))
            {
                int iSuffix = 0;
                do
                {
                    eventHandlerName = string.Format(CultureInfo.InvariantCulture, "{0}_{1}{2}", componentName, eventName, iSuffix);
                    iSuffix++;
                } while (DesignUtility.ArrayContains(methodNames, eventHandlerName));
            }

            return eventHandlerName;
        }

        /// <summary>
        /// <para>Creates a valid event handler name.</para>
        /// </summary>
        /// <param name="component">
        /// <para>A <see cref="System.ComponentModel.IComponent"/> instance for which event handler
        /// is being created.</para>
        /// </param>
        /// <param name="eventName">
        /// <para>A string representing the name of the event for which handler is being created.</para>
        /// </param>
        /// <returns>
        /// <para>A <see cref="System.String"/> instance representing the name of the handler method. </para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="component"/> is null.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="eventName"/> is invalid.</exception>
        public string CreateEventHandlerName(IComponent component, string eventName)
        {
            ParameterCheck.ValidateNotNull(component, "component");
            ParameterCheck.ValidateNotEmpty(eventName, "eventName");

            // The event indexer returns null for an unknown event name, which is turned into an
            // exception here.
            EventDescriptor eventDescriptor = TypeDescriptor.GetEvents(component)[eventName];
            if (eventDescriptor == null)
            {
                throw ExceptionBuilder.FailedToRetrieveEventDescriptor();
            }

            IEventBindingService eventBindingService = this.GetService<IEventBindingService>();
            if(eventBindingService == null)
            {
                throw ExceptionBuilder.MissingService<IEventBindingService>();
            }

            // Uniqueness is delegated to the event binding service, unlike the string overload,
            // which checks method names itself.
            return eventBindingService.CreateUniqueMethodName(component, eventDescriptor);
        }

        /// <summary>
        /// <para>Creates a valid method name.</para>
        /// </summary>
        /// <param name="methodName">
        /// <para>A string representing the name of the method.</para>
        /// </param>
        /// <returns>
        /// <para>A <see cref="System.String"/> instance representing the name of the method. </para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="methodName"/> is null.</exception>
        /// <exception cref="System.ArgumentException">Cannot generate method name.</exception>
        public string CreateMethodName(string methodName)
        {
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");

            // Same scheme without an underscore: "Run" clashing becomes "Run0", then "Run1", and
            // so on.
            string methodNameToReturn = methodName;
            string[] methodNames = GetTypeMethodNames();
            if (DesignUtility.ArrayContains(methodNames, methodNameToReturn))
            {
                int iSuffix = 0;
                do
                {
                    methodNameToReturn = string.Format(CultureInfo.InvariantCulture, "{0}{1}", methodName, iSuffix);
                    iSuffix++;
                } while (DesignUtility.ArrayContains(methodNames, methodNameToReturn));
            }

            return methodNameToReturn;
        }

        /// <summary>
        /// <para>Determines whether the specified string is a valid component name.</para>
        /// </summary>
        /// <param name="name">
        /// <para>A <see cref="System.String"/> representing the component name that will be validated.</para>
        /// </param>
        /// <returns>
        /// <para><see langword="true"/> if the name is valid; otherwise, <see langword="false"/>.</para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="name"/> is null.</exception>
        public bool IsValidComponentName(string name)
        {
            ParameterCheck.ValidateNotEmpty(name, "name");

            INameCreationService nameCreationService = GetService<INameCreationService>();
            if(nameCreationService == null)
            {
                throw ExceptionBuilder.MissingService<INameCreationService>();
            }

            return nameCreationService.IsValidName(name);
        }

        /// <summary>
        ///  <para>Destroys the specified component and removes it from the component
        /// container.</para> 
        /// </summary>
        /// <param name="component">
        /// <para>A <see cref="System.ComponentModel.IComponent"/> instance to be destroyed.</para>
        /// </param>
        /// <exception cref="System.ArgumentNullException"><paramref name="component"/> is null.</exception>
        /// <exception cref="System.ComponentModel.ExternalException">Unable to destroyed object.</exception>
        public void DestroyComponent(IComponent component)
        {
            ParameterCheck.ValidateNotNull(component, "component");
            _host.DestroyComponent(component);
        }

        /// <summary>
        /// <para>Gets the active CodeDom code generator.</para>
        /// </summary>
        /// <returns>
        /// <para>A <see cref="System.CodeDom.Compiler.CodeDomProvider"/> instance appropriate for
        /// current designer.</para>
        /// </returns>
        /// <exception cref="System.InvalidOperationException">Cannot retrieve <see cref="System.CodeDom.Compiler.CodeDomProvider"/>.</exception>
        public CodeDomProvider GetCodeDomProvider()
        {
            CodeDomProvider codeDomProvider = GetService<CodeDomProvider>();
            if(codeDomProvider == null)
            {
                throw ExceptionBuilder.FailedToRetrieveCodeDomProviderFromDesignerHost();
            }

            return codeDomProvider;
        }

        /// <summary>
        /// <para>Gets <see cref="System.CodeDom.CodeTypeDeclaration"/> for this designer.</para>
        /// </summary>
        /// <returns>
        /// <para>A <see cref="System.CodeDom.CodeTypeDeclaration"/> instance representing
        /// <see cref="ComponentType"/>.</para>
        /// </returns>
        public CodeTypeDeclaration GetCodeTypeDeclaration()
        {
            CodeTypeDeclaration typeDeclaration = GetService<CodeTypeDeclaration>();
            if(typeDeclaration == null)
            {
                throw ExceptionBuilder.FailedToRetrieveCodeTypeDeclarationFromDesignerHost();
            }

            return typeDeclaration;
        }

        /// <summary>
        /// <para>Gets the designer for the specified component.</para>
        /// </summary>
        /// <param name="component">
        /// <para>A <see cref="System.ComponentModel.IComponent"/> instance for which associated
        /// designer will be retrieved.</para>
        /// </param>
        /// <returns>
        /// <para>A <see cref="System.ComponentModel.Design.IDesigner"/> for the specified
        /// component.</para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="component"/> is null.</exception>
        public IDesigner GetDesigner(IComponent component)
        {
            ParameterCheck.ValidateNotNull(component, "component");
            return _host.GetDesigner(component);
        }

        /// <overloads>
        /// <para>Gets the name of the specified object, if one can be found.</para>
        /// </overloads>
        /// <param name="reference">
        /// <para>An <see cref="System.Object"/> representing an object for which
        /// the name will be determined.</para>
        /// </param>
        /// <returns>
        /// <para>A <see cref="System.String"/> representing the name of the specified object, or null if
        /// the object does not have a name.</para>
        /// </returns>
        /// <exception cref="T:System.ComponentModel.Design.CheckoutException">A
        /// designer attempted to change a file that is not checked out for edit.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="reference"/> is null.</exception>
        public string GetName(object reference)
        {
            // This check does not reject null, so a null reference reaches the reference service
            // as is.
            ParameterCheck.NoValidation(reference, "reference");

            string objectName = null;

            IReferenceService referenceInterface = GetService<IReferenceService>();
            if(referenceInterface == null)
            {
                throw ExceptionBuilder.MissingService<IReferenceService>();
            }

            objectName = referenceInterface.GetName(reference);

            // A null name from the service becomes an exception, so this method never returns
            // null.
            if(objectName == null)
            {
                throw ExceptionBuilder.FailedToDetermineSpecifiedReferenceName();
            }

            return objectName;
        }

        /// <summary>
        /// <para>Retrieves the return value of the specified method.</para>
        /// </summary>
        /// <param name="sourceType">
        /// <para>A string representing the type.</para>
        /// </param>
        /// <param name="methodName">
        /// <para>A string representing the name of the method for which return
        /// value will be retrieved.</para>
        /// </param>
        /// <returns>
        /// <para>An <see cref="System.Object"/> representing specified
        /// method's return value.</para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="sourceType"/> is null.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="methodName"/> is null.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="sourceType"/> is empty.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="methodName"/> is empty.</exception>
        /// <exception cref="T:System.InvalidOperationException">Unable to resolve type or failed
        /// to get method's return value.</exception>
        public object GetMethodValue(string sourceType, string methodName)
        {
            ParameterCheck.ValidateNotEmpty(sourceType, "sourceType");
            ParameterCheck.ValidateNotEmpty(methodName, "methodName");

            Type type = GetType(sourceType);
            if (type == null)
            {
                throw ExceptionBuilder.FailedToRetrieveTypeReference();
            }
            MethodInfo methodInfo = type.GetMethod(methodName);
            if (methodInfo == null)
            {
                throw ExceptionBuilder.FailedToRetrieveMethodInfoFromType();
            }

            // Only a public, parameterless static method can be invoked this way, since the target
            // is null and no arguments are passed. GetMethod throws AmbiguousMatchException when
            // the name is overloaded.
            return methodInfo.Invoke(null, EmptyArguments);
        }

        /// <summary>
        /// <para>Retrieves the value of the specified property.</para>
        /// </summary>
        /// <param name="sourceType">
        /// <para>A string representing the specified property's
        /// type.</para>
        /// </param>
        /// <param name="propertyName">
        /// <para>A string representing the name of the property for which value
        /// will be retrieved.</para>
        /// </param>
        /// <returns>
        /// <para>An <see cref="System.Object"/> representing specified property's
        /// value.</para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="sourceType"/> is null.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="propertyName"/> is null.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="sourceType"/> is empty.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="propertyName"/> is empty.</exception>
        /// <exception cref="T:System.InvalidOperationException">Unable to resolve type or failed to get
        /// property's value.</exception>
        public object GetPropertyValue(string sourceType, string propertyName)
        {
            ParameterCheck.ValidateNotEmpty(sourceType, "sourceType");
            ParameterCheck.ValidateNotEmpty(propertyName, "propertyName");

            Type type = GetType(sourceType);
            if (type == null)
            {
                throw ExceptionBuilder.FailedToRetrieveTypeReference();
            }
            PropertyInfo propertyInfo = type.GetProperty(propertyName);
            if (propertyInfo == null)
            {
                throw ExceptionBuilder.FailedToRetrievePropertyInfoFromType();
            }

            // Reads a static property only; the null target fails for an instance property.
            return propertyInfo.GetValue(null, null);
        }

        /// <summary>
        /// <para>Gets the type of the specified object.</para>
        /// </summary>
        /// <param name="typename">
        /// <para>A string representing the name of the type.</para>
        /// </param>
        /// <returns>
        /// <para>A <see cref="System.Type"/> object representing the type with the
        /// specified name, or null if the type could not be loaded.</para>
        /// </returns>
        /// <exception cref="System.ArgumentNullException"><paramref name="typename"/> is null.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="typename"/> is empty.</exception>
        public Type GetType(string typename)
        {
            ParameterCheck.ValidateNotEmpty(typename, "typename");

            // call type resolution service to determine the type
            Type type = null;
            // The resolution service is tried first, without throwing and case-sensitively. The
            // host is the fallback, so the result is null only when both fail.
            ITypeResolutionService typeResolutionService = GetService<ITypeResolutionService>();
            if (typeResolutionService != null)
            {
                type = typeResolutionService.GetType(typename, false, false);
            }

            if(type == null)
            {
                type = _host.GetType(typename);
            }

            return type;
        }

        /// <overloads>
        /// <para>Notifies <see cref="System.ComponentModel.Design.IComponentChangeService"/>
        /// that changes are about to occur to the component.</para>
        /// </overloads>
        /// <param name="component">
        /// <para>The component that is to be changed.</para>
        /// </param>
        /// <exception cref="T:System.ComponentModel.Design.CheckoutException"><paramref name="component"/>
        /// is null.</exception>
        /// <exception cref="System.InvalidOperationException"> Unable to retrieve
        /// <see cref="System.ComponentModel.Design.IComponentChangeService"/>.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="component"/> is null.</exception>
        public void RaiseComponentChanging(object component)
        {
            ParameterCheck.NoValidation(component, "component");
            RaiseComponentChanging(component, null);
        }

        /// <summary>
        /// <para>Notifies <see cref="System.ComponentModel.Design.IComponentChangeService"/>
        /// that changes are about to occur to the component's member.</para>
        /// </summary>
        /// <param name="component">
        /// <para>The component that is to be changed.</para>
        /// </param>
        /// <param name="member">
        /// <para>A <see cref="System.ComponentModel.MemberDescriptor"/> that indicates the property
        /// that is changing.</para>
        /// </param>
        /// <exception cref="T:System.ComponentModel.Design.CheckoutException"><paramref name="component"/>
        /// is null.</exception>
        /// <exception cref="System.InvalidOperationException"> Unable to retrieve
        /// <see cref="System.ComponentModel.Design.IComponentChangeService"/>.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="component"/> is null.</exception>
        public void RaiseComponentChanging(object component, MemberDescriptor member)
        {
            ParameterCheck.NoValidation(component, "component");
            ParameterCheck.NoValidation(member, "member");

            IComponentChangeService changeService = GetService<IComponentChangeService>();
            if(changeService == null)
            {
                throw ExceptionBuilder.MissingService<IComponentChangeService>();
            }

            changeService.OnComponentChanging(component, member);
        }

        /// <overloads>
        /// <para>Notifies <see cref="System.ComponentModel.Design.IComponentChangeService"/>
        /// that changes have been made to a component.</para>
        /// </overloads>
        /// <param name="component">
        /// <para>The component that was changed.</para>
        /// </param>
        /// <exception cref="T:System.ComponentModel.Design.CheckoutException"><paramref name="component"/>
        /// is null.</exception>
        /// <exception cref="System.InvalidOperationException"> Unable to retrieve
        /// <see cref="System.ComponentModel.Design.IComponentChangeService"/>.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="component"/> is null.</exception>
        public void RaiseComponentChanged(object component)
        {
            ParameterCheck.NoValidation(component, "component");
            RaiseComponentChanged(component, null, null, null);
        }

        /// <summary>
        /// <para>Notifies <see cref="System.ComponentModel.Design.IComponentChangeService"/>
        /// that changes have been made to the component's member.</para>
        /// </summary>
        /// <param name="component">
        /// <para>The component that was changed.</para>
        /// </param>
        /// <param name="member">
        /// <para>A <see cref="System.ComponentModel.MemberDescriptor"/> that indicates the property
        /// that is changing.</para>
        /// </param>
        /// <param name="oldValue">
        /// <para><see cref="System.Object"/> that specifies the old value of the property.</para>
        /// </param>
        /// <param name="newValue">
        /// <para><see cref="System.Object"/> that specifies the new value of the property.</para>
        /// </param>
        /// <exception cref="T:System.ComponentModel.Design.CheckoutException"><paramref name="component"/>
        /// is null.</exception>
        /// <exception cref="System.InvalidOperationException"> Unable to retrieve
        /// <see cref="System.ComponentModel.Design.IComponentChangeService"/>.</exception>
        /// <exception cref="System.ArgumentNullException"><paramref name="component"/> is null.</exception>
        public void RaiseComponentChanged(object component, MemberDescriptor member, object oldValue, object newValue)
        {
            ParameterCheck.NoValidation(component, "component");
            ParameterCheck.NoValidation(member, "member");
            ParameterCheck.NoValidation(oldValue, "oldValue");
            ParameterCheck.NoValidation(newValue, "newValue");

            IComponentChangeService changeService = GetService<IComponentChangeService>();
            if(changeService == null)
            {
                throw ExceptionBuilder.MissingService<IComponentChangeService>();
            }

            changeService.OnComponentChanged(component, member, oldValue, newValue);
        }

        /// <summary>
        /// <para>This method is used when dealing with user controls, due to the nature of user controls
        /// exist in other projects so we have to make sure that the assembly are refences beforce attempting
        /// to load the type.</para>
        /// </summary>
        /// <param name="assemblyPath">
        /// <para>A <see cref="System.String"/>  representing the path to the assembly.</para>
        /// </param>
        public void ReferenceAssembly(String assemblyPath)
        {
            ParameterCheck.ValidateNotNull(assemblyPath, "assemblyPath");
            ITypeResolutionService typeResolutionService = GetService<ITypeResolutionService>();
            if (typeResolutionService != null)
            {
                // GetAssemblyName throws for a missing file or a file that is not an assembly.
                // Despite the note below, a failure here stops the reference from being added.
                AssemblyName assemblyName = AssemblyName.GetAssemblyName(assemblyPath);

                ///don't really care if getting the assemblyname worked,
                ///the main idea is to execute the code to attempt to make sure
                ///that the assembly being referenced is in view for the design host
                typeResolutionService.ReferenceAssembly(assemblyName);
            }
        }

        /// <summary>
        /// <para>Shows specified dialog.</para>
        /// </summary>
        /// <param name="dialog">
        /// <para>A <see cref="Form"/> instance to be shown as dialog.</para>
        /// </param>
        /// <returns>
        /// <para>A <see cref="System.Windows.Forms.DialogResult"/> values that indicates
        /// a value that identifies how a dialog box was closed by the user.</para>
        /// </returns>
        /// <exception cref="T:System.ComponentModel:NonNullableArgumentExpection"><paramref name="dialog"/> is null.</exception>
        public DialogResult ShowDialog(Form dialog)
        {
            ParameterCheck.ValidateNotNull(dialog, "dialog");

            // The UI service is preferred, so the dialog is parented and styled by the IDE. The
            // plain modal call is used only when there is no UI service.
            DialogResult dialogResult = DialogResult.None;
            IUIService uIService = GetService<IUIService>();
            if(uIService != null)
            {
                dialogResult = uIService.ShowDialog(dialog);
            }
            else
            {
                dialogResult = dialog.ShowDialog();
            }

            return dialogResult;
        }

        /// <summary>
        /// <para>Navigates to the method invoked by the specified event in a source file.</para>
        /// </summary>
        /// <param name="component">
        /// <para>A <see cref="System.ComponentModel.IComponent"/> instance for which
        /// method will be retrieved.</para>
        /// </param>
        /// <param name="eventName">
        /// <para>A <see cref="System.String"/> representing the name of
        /// the event for which method will be retrieved.</para>
        /// </param>
        /// <exception cref="System.ArgumentNullException"><paramref name="component"/> is null.</exception>
        /// <exception cref="System.ArgumentException"><paramref name="eventName"/> is null or empty.</exception>
        /// <exception cref="System.InvalidOperationException">Cannot retrieve <see cref="System.ComponentModel.EventDescriptor"/>
        /// or <see cref="System.ComponentModel.Design.IEventBindingService"/> .</exception>
        public void ShowEventHandler(IComponent component, string eventName)
        {
            ParameterCheck.ValidateNotNull(component, "component");
            ParameterCheck.ValidateNotEmpty(eventName, "eventName");

            EventDescriptor events = TypeDescriptor.GetEvents(component)[eventName];
            if(events == null)
            {
                throw ExceptionBuilder.FailedToRetrieveEventDescriptor();
            }

            IEventBindingService eventBindingService = GetService<IEventBindingService>();
            if(eventBindingService == null)
            {
                throw ExceptionBuilder.MissingService<IEventBindingService>();
            }

            eventBindingService.ShowCode(component, events);
        }

        /// <summary>
        /// Selects the specified component.
        /// </summary>
        /// <param name="component">
        /// <para>A <see cref="System.ComponentModel.IComponent"/> instance that
        /// will be selected.</para>
        /// </param>
        /// <exception cref="System.ArgumentNullException"><paramref name="component"/> is null.</exception>
        public void SelectComponent(IComponent component)
        {
            ParameterCheck.ValidateNotNull(component, "component");
            ISelectionService selectionService = GetService<ISelectionService>();
            if (selectionService != null)
            {
                // Replaces the current selection with just this component. Without a selection
                // service, this silently does nothing.
                selectionService.SetSelectedComponents(new object [] { component });
            }
        }

        /// <summary>
        /// <para>Validates the specified name for a component.</para>
        /// </summary>
        /// <param name="name">
        /// <para>A <see cref="System.String"/> representing the component name that will be validated.</para>
        /// </param>
        /// <exception cref="System.ArgumentException"><paramref name="name"/> is not a valid component name.</exception>
        public void ValidateComponentName(string name)
        {
            ParameterCheck.NoValidation(name, "name");

            INameCreationService nameCreationService = GetService<INameCreationService>();
            if(nameCreationService == null)
            {
                throw ExceptionBuilder.MissingService<INameCreationService>();
            }
            nameCreationService.ValidateName(name);
        }

        /// <summary>
        /// <para>Validates the specified event handler method name.</para>
        /// </summary>
        /// <param name="name">
        /// <para>A <see cref="System.String"/> representing the event handler
        /// name that will be validated.</para>
        /// </param>
        /// <exception cref="System.ArgumentException"><paramref name="name"/> is duplicate or not a valid event handler name.</exception>
        public void ValidateMethodName(string name)
        {
            ParameterCheck.NoValidation(name, "name");

            // The duplicate check runs before the identifier check, so a name that is both
            // duplicate and invalid is reported as a duplicate.
            string[] names = GetTypeMethodNames();
            // see if duplicate
            if (DesignUtility.ArrayContains(names, name))
            {
                throw ExceptionBuilder.EventHandlerNameArgumentIsDuplicate();
            }

            // check language compliance
            CodeDomProvider codeProvider = GetCodeDomProvider();
            if (codeProvider != null && !codeProvider.IsValidIdentifier(name))
            {
                throw ExceptionBuilder.EventHandlerNameArgumetnIsInvalid();
            }
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Writes generated statements into the body of an existing handler method. The surface is
        /// flushed first so that pending designer changes reach the source before it is edited
        /// directly. The edit then runs inside a change marker on the primary doc data, so all
        /// insertions are grouped as one change.
        /// </summary>
        private void AddEventHandler(CodeTypeDeclaration typeDeclaration, CodeMemberMethod handlerMethod, CodeStatementCollection handlerStatements)
        {
            ParameterCheck.ValidateNotNull(typeDeclaration, "typeDeclaration");
            ParameterCheck.ValidateNotNull(handlerMethod, "handlerMethod");
            ParameterCheck.ValidateNotNull(handlerStatements, "handlerStatements");

            // this flushes all pending changes to the actual underlying resource.
            DesignSurface designSurface = GetService<DesignSurface>();
            if (designSurface == null)
            {
                throw ExceptionBuilder.FailedToRetrieveDesignSurfaceFromDesignerHost();
            }
            // Without this flush, the code model read below could miss the method just stubbed by
            // StubEventHandler, and a later designer serialization could overwrite the inserted
            // code.
            designSurface.Flush();

            // retrieves the primary doc data for source code association
            DesignerDocDataService designerDocDataService = GetService<DesignerDocDataService>();
            if (designerDocDataService == null)
            {
                throw ExceptionBuilder.FailedToRetrieveDesignerDocDataFromDesignerHost();
            }
            DocData primaryDocData = designerDocDataService.PrimaryDocData;
            if (primaryDocData == null)
            {
                throw ExceptionBuilder.FailedToRetrieveDesignerDocDataFromDesignerHost();
            }

            //
            // the using statement signals beginning of the transaction for Visual Studio
            //
            using(primaryDocData.CreateChangeMarker())
            {
                // retrieve code DOM provider
                CodeDomProvider codeProvider = GetCodeDomProvider();
                // GetCodeDomProvider throws rather than returning null, so in practice this check
                // is always true.
                if (codeProvider != null)
                {
                    // serialize method body to the semantically correct source code block
                    string handlerCode = DesignUtility.GenerateCode(codeProvider, handlerStatements);

                    // insert code block in specified methods body
                    InsertEventHandlerCode(typeDeclaration, handlerMethod, handlerCode);
                }
            }
        }
        /// <summary>
        /// Same flush, doc data and change marker sequence as the event handler path, but here a
        /// new private method is added to the class before its body is filled.
        /// </summary>
        private void AddMethod(CodeTypeDeclaration typeDeclaration, CodeMemberMethod method, CodeStatementCollection methodStatements)
        {
            ParameterCheck.ValidateNotNull(typeDeclaration, "typeDeclaration");
            ParameterCheck.ValidateNotNull(method, "method");
            ParameterCheck.ValidateNotNull(methodStatements, "methodStatements");

            // this flushes all pending changes to the actual underlying resource.
            DesignSurface designSurface = GetService<DesignSurface>();
            if (designSurface == null)
            {
                throw ExceptionBuilder.FailedToRetrieveDesignSurfaceFromDesignerHost();
            }
            designSurface.Flush();

            // retrieves the primary doc data for source code association
            DesignerDocDataService designerDocDataService = GetService<DesignerDocDataService>();
            if (designerDocDataService == null)
            {
                throw ExceptionBuilder.FailedToRetrieveDesignerDocDataFromDesignerHost();
            }
            DocData primaryDocData = designerDocDataService.PrimaryDocData;
            if (primaryDocData == null)
            {
                throw ExceptionBuilder.FailedToRetrieveDesignerDocDataFromDesignerHost();
            }

            //
            // the using statement signals beginning of the transaction for Visual Studio
            //
            using(primaryDocData.CreateChangeMarker())
            {
                // retrieve code DOM provider
                CodeDomProvider codeProvider = GetCodeDomProvider();
                if (codeProvider != null)
                {
                    // serialize method body to the semantically correct source code block
                    string methodCode = DesignUtility.GenerateCode(codeProvider, methodStatements);

                    // insert code block in specified methods body
                    InsertMethodCode(typeDeclaration, method, methodCode);
                }
            }
        }

        private CodeMemberMethod GetEventHandlerMethod(CodeTypeDeclaration typeDeclaration, string handlerName)
        {
            ParameterCheck.ValidateNotNull(typeDeclaration, "typeDeclaration");
            ParameterCheck.ValidateNotEmpty(handlerName, "handlerName");

            CodeMemberMethod handlerMethod = null;
            foreach (CodeTypeMember typeMember in typeDeclaration.Members)
            {
                if (typeMember is CodeMemberMethod)
                {
                    CodeMemberMethod method = (CodeMemberMethod)typeMember;
                    if (DesignUtility.StringsEqual(method.Name, handlerName))
                    {
                        handlerMethod = method;
                        break;
                    }
                }
            }

            return handlerMethod;
        }

        private PropertyDescriptor GetEventProperty(IComponent component, string eventName)
        {
            ParameterCheck.ValidateNotNull(component, "component");
            ParameterCheck.ValidateNotEmpty(eventName, "eventName");

            PropertyDescriptor propertyDescriptor = null;

            EventDescriptor eventDescriptor = TypeDescriptor.GetEvents(component)[eventName];
            if (eventDescriptor == null)
            {
                throw ExceptionBuilder.FailedToRetrieveEventDescriptor();
            }

            IEventBindingService eventBindingService = GetService<IEventBindingService>();
            if(eventBindingService == null)
            {
                throw ExceptionBuilder.MissingService<IEventBindingService>();
            }

            // IEventBindingService choosen as most appropriate to get the PropertyDescriptor for the component from the EventDescriptor
            propertyDescriptor = eventBindingService.GetEventProperty(eventDescriptor);

            if(propertyDescriptor == null)
            {
                throw ExceptionBuilder.FailedToRetrieveEventPropertyFromDescriptor();
            }

            return propertyDescriptor;
        }

        /// <summary>
        /// The empty default is returned only if the declaration lookup returns null, which
        /// GetCodeTypeDeclaration does not do; a missing project item throws.
        /// </summary>
        private string[] GetTypeMethodNames()
        {
            string[] methodNames = new string[]{};

            ProjectItem projectItem = GetService<ProjectItem>();
            if (projectItem == null)
            {
                throw ExceptionBuilder.FailedToRetrieveProjectItemFromDesignerHost();
            }

            CodeTypeDeclaration typeDeclaration = GetCodeTypeDeclaration();
            if(typeDeclaration != null)
            {
                methodNames = DesignUtility.GetClassMethodNames(projectItem, typeDeclaration.Name);
            }

            return methodNames;
        }

        #endregion

        #region IServiceProvider Interface

        /// <summary>
        /// <para>Retrieves the service object of specified type.</para>
        /// </summary>
        /// <param name="serviceType">
        /// <para>A <see cref="System.Type"/> object representing type of
        /// service object.</para>
        /// </param>
        /// <returns>
        /// A service object of the specific type.
        /// </returns>
        public object GetService(Type serviceType)
        {
            ParameterCheck.NoValidation(serviceType, "serviceType");

            return _host.GetService(serviceType);
        }

        /// <summary>
        /// <para>Retrieves the service object of specified type.</para>
        /// </summary>
        /// <typeparam name="TService">
        /// <para>The specified type.</para>
        /// </typeparam>
        /// <returns>
        /// <para>A service object of the specific type. </para>
        /// </returns>
        public TService GetService<TService>()
            where TService : class
        {
            // Returns null rather than throwing when the service is missing or of another type.
            // Callers decide whether that is an error.
            return (_host.GetService(typeof(TService)) as TService);
        }
        #endregion

        #region Private methods

        /// <summary>
        /// A new component is given the default setup of its designer, such as default size or
        /// text. Null means no existing default values are passed.
        /// </summary>
        private void InitializeComponent(IComponent component)
        {
            //
            // argument validation
            //

            ParameterCheck.ValidateNotNull(component, "component");

            // retrieve the designer for the component
            IComponentInitializer componentInitializer = (_host.GetDesigner(component) as IComponentInitializer);
            if (componentInitializer != null)
            {
                // initialize the component
                componentInitializer.InitializeNewComponent(null);
            }
        }

        /// <summary>
        /// Looks up the live source class and method through EnvDTE by name, because the CodeDom
        /// declaration alone cannot edit the editor buffer. If the class or the method cannot be
        /// found by name, nothing is inserted and no error is raised.
        /// </summary>
        private void InsertEventHandlerCode(CodeTypeDeclaration typeDeclaration, CodeMemberMethod handlerMethod, string handlerCode)
        {
            ParameterCheck.ValidateNotNull(typeDeclaration, "typeDeclaration");
            ParameterCheck.ValidateNotNull(handlerMethod, "handlerMethod");
            ParameterCheck.ValidateNotNull(handlerCode, "handlerCode");

            // retrieve project item object associated with designer host
            ProjectItem projectItem = GetService<ProjectItem>();
            if(projectItem == null)
            {
                throw ExceptionBuilder.FailedToRetrieveProjectItemFromDesignerHost();
            }

            // retrieve class for the type declaration
            CodeClass codeClass = DesignUtility.GetCodeClass(projectItem, typeDeclaration.Name);
            if (codeClass != null)
            {
                // retrieve method corresponding to the event handler method
                EnvCodeFunction codeFunction = DesignUtility.GetCodeFunction(codeClass, handlerMethod.Name);
                if (codeFunction != null)
                {
                    // insert code into method body
                    DesignUtility.InsertFunctionCode(codeFunction, handlerCode);
                }
            }
        }

        private void InsertMethodCode(CodeTypeDeclaration typeDeclaration, CodeMemberMethod method, string methodCode)
        {
            ParameterCheck.ValidateNotNull(typeDeclaration, "typeDeclaration");
            ParameterCheck.ValidateNotNull(method, "method");
            ParameterCheck.ValidateNotNull(methodCode, "methodCode");

            // retrieve project item object associated with designer host
            ProjectItem projectItem = GetService<ProjectItem>();
            if (projectItem == null)
            {
                throw ExceptionBuilder.FailedToRetrieveProjectItemFromDesignerHost();
            }

            // retrieve class for the type declaration
            CodeClass codeClass = DesignUtility.GetCodeClass(projectItem, typeDeclaration.Name);
            if (codeClass != null)
            {
                // Only the code model is needed, to build type references for the return type and
                // parameters of the new function.
                CodeModel codeModel = projectItem.ContainingProject.CodeModel;
                
                //
                // add a new function to the class
                //
                EnvCodeFunction codeFunction = null;
                
                // check whether method returns void type or a specific type
                if(method.ReturnType.BaseType == typeof(void).ToString())
                {
                    // method has void return type
                    codeFunction = codeClass.AddFunction(method.Name, vsCMFunction.vsCMFunctionSub, vsCMTypeRef.vsCMTypeRefVoid, -1, vsCMAccess.vsCMAccessPrivate);
                }
                else
                {
                    // method has specific return type
                    CodeTypeRef returnType = ConvertCodeTypeReferenceToCodeTypeRef(codeModel, method.ReturnType);
                    // A position of -1 adds the function at the end of the class. Access is always
                    // private, whatever the CodeDom method's attributes say.
                    codeFunction = codeClass.AddFunction(method.Name, vsCMFunction.vsCMFunctionFunction, returnType, -1, vsCMAccess.vsCMAccessPrivate);
                }

                // add method parameters to the created method
                foreach (CodeParameterDeclarationExpression methodParameter in method.Parameters)
                {
                    CodeTypeRef type = ConvertCodeTypeReferenceToCodeTypeRef(codeModel, methodParameter.Type);
                    codeFunction.AddParameter(methodParameter.Name, type, -1);
                }

                // insert code into method body
                DesignUtility.InsertFunctionCode(codeFunction, methodCode);
            }
        }

        /// <summary>
        /// An array type is rebuilt from its element base type plus its rank. For example, int[,]
        /// becomes "System.Int32" with rank 2. Jagged or nested arrays keep only the element's
        /// BaseType, so an element that is itself an array loses its inner rank.
        /// </summary>
        private CodeTypeRef ConvertCodeTypeReferenceToCodeTypeRef(CodeModel cm, CodeTypeReference type)
        {
            if (type.ArrayRank > 0)
            {
                CodeTypeRef elementType = cm.CreateCodeTypeRef(type.ArrayElementType.BaseType);
                return elementType.CreateArrayType(type.ArrayRank);
            }
            else
            {
                return cm.CreateCodeTypeRef(type.BaseType);
            }
        }

        /// <summary>
        /// Setting a component's event property to a method name through the event binding service
        /// is what makes the designer generate an empty handler method and wire it up. A read-only
        /// event property is skipped silently, so the handler method may not exist afterwards.
        /// </summary>
        private void StubEventHandler(IComponent component, string eventName, string handlerName)
        {
            ParameterCheck.ValidateNotNull(component, "component");
            ParameterCheck.ValidateNotEmpty(eventName, "eventName");
            ParameterCheck.ValidateNotEmpty(handlerName, "handlerName");

            PropertyDescriptor eventDescriptorProperty = GetEventProperty(component, eventName);
            if (eventDescriptorProperty != null && !eventDescriptorProperty.IsReadOnly)
            {
                eventDescriptorProperty.SetValue(component, handlerName);
            }
        }
        #endregion
    }
}
