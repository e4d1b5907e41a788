using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.CSharp;

namespace NationalInstruments.DAQmx.ComponentModel.Design.Tests
{
    /// <summary>
    /// An object of the IDE's automation model (a project item, its code model, a class, a function): answers the
    /// members it is told to and casts to each of the interfaces it stands for, as the IDE's objects do.
    /// </summary>
    internal sealed class Ide : RealProxy, IRemotingTypeInfo
    {
        /// <summary>
        /// The interfaces the proxy stands for: the first is the type the transparent proxy is made
        /// for, and CanCastTo checks casts against all of them, so at least one type must be given.
        /// </summary>
        private readonly Type[] _types;
        /// <summary>
        /// Answers are keyed by the method name the proxy receives, such as "get_Name" for a
        /// property getter; overloads share one answer, and a later On for the same name replaces
        /// the earlier one.
        /// </summary>
        private readonly Dictionary<string, Func<object[], object>> _answers = new Dictionary<string, Func<object[], object>>();

        public Ide(params Type[] types) : base(types[0])
        {
            _types = types;
        }

        public Ide On(string member, object value)
        {
            // The value is captured once and returned for every call, whatever the arguments.
            _answers[member] = args => value;
            return this;
        }

        public Ide On(string member, Func<object[], object> answer)
        {
            _answers[member] = answer;
            return this;
        }

        public T As<T>()
        {
            return (T)GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage message)
        {
            IMethodCallMessage call = (IMethodCallMessage)message;
            Func<object[], object> answer;
            // A member with no answer returns null; otherwise the answer receives the call's
            // arguments.
            object result = _answers.TryGetValue(call.MethodName, out answer) ? answer(call.Args) : null;
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }

        string IRemotingTypeInfo.TypeName { get; set; }

        bool IRemotingTypeInfo.CanCastTo(Type fromType, object o)
        {
            // A cast succeeds when the requested type is one of the listed types or a base of one,
            // which lets one proxy be cast to both CodeElement and CodeClass.
            return _types.Any(t => fromType.IsAssignableFrom(t));
        }

        /// <summary>A collection of code elements or project items.</summary>
        public static T Collection<T>(params object[] items)
        {
            // Each GetEnumerator call makes a fresh enumerator over the same array, so the
            // collection can be walked any number of times; Count is fixed at the array's length.
            return new Ide(typeof(T)).On("GetEnumerator", a => items.GetEnumerator()).On("get_Count", items.Length).As<T>();
        }

        public static CodeFunction Function(string name)
        {
            return new Ide(typeof(CodeElement), typeof(CodeFunction)).On("get_Name", name).As<CodeFunction>();
        }

        public static CodeClass Class(string name, string fullName, bool isAbstract, string baseName, params CodeFunction[] methods)
        {
            return new Ide(typeof(CodeElement), typeof(CodeClass))
                .On("get_Name", name).On("get_FullName", fullName).On("get_IsAbstract", isAbstract)
                .On("get_IsDerivedFrom", a => (object)((string)a[0] == baseName))
                .On("get_Members", Collection<CodeElements>(methods.Cast<object>().ToArray()))
                .As<CodeClass>();
        }

        public static EnvDTE.CodeNamespace Namespace(string name, params object[] members)
        {
            // Children and Members answer with the same collection, so code walking either one
            // sees the same classes and nested namespaces.
            CodeElements children = Collection<CodeElements>(members);
            return new Ide(typeof(CodeElement), typeof(EnvDTE.CodeNamespace))
                .On("get_Name", name).On("get_Children", children).On("get_Members", children).As<EnvDTE.CodeNamespace>();
        }

        public static ProjectItem Item(ProjectItems subItems, params object[] codeElements)
        {
            FileCodeModel model = new Ide(typeof(FileCodeModel)).On("get_CodeElements", Collection<CodeElements>(codeElements)).As<FileCodeModel>();
            return new Ide(typeof(ProjectItem)).On("get_FileCodeModel", model).On("get_ProjectItems", subItems).As<ProjectItem>();
        }
    }

    /// <summary>
    /// The designer of a form as the IDE's Windows Forms designer hands it to the DAQ component designer: the form's
    /// components, their names, type resolution, the code provider and class declaration of the form, and the form's
    /// project item (whose code model holds the methods the form's source already has).
    /// </summary>
    internal sealed class FormDesigner : IDesignerHost, INameCreationService, IReferenceService, ITypeResolutionService
    {
        /// <summary>
        /// Holds the root form under "Form1" and every component added later; component names come
        /// from the sites this container gives them.
        /// </summary>
        private readonly System.ComponentModel.Container _container = new System.ComponentModel.Container();
        private readonly Dictionary<Type, object> _services = new Dictionary<Type, object>();
        public readonly IComponent Root;
        public readonly List<string> FormMethods = new List<string>();
        public readonly CodeTypeDeclaration Declaration = new CodeTypeDeclaration("Form1") { IsPartial = true };

        public FormDesigner() : this(new Form())
        {
        }

        public FormDesigner(IComponent root)
        {
            Root = root;
            _container.Add(root, "Form1");
            Declaration.BaseTypes.Add(typeof(Form));
            _services[typeof(INameCreationService)] = this;
            _services[typeof(IReferenceService)] = this;
            _services[typeof(ITypeResolutionService)] = this;
            _services[typeof(CodeDomProvider)] = new CSharpCodeProvider();
            _services[typeof(CodeTypeDeclaration)] = Declaration;
            // FileCodeModel is rebuilt on every read from FormMethods as it is at that moment, so
            // method names a test adds after construction still show up as functions of the Form1
            // class.
            ProjectItem item = new Ide(typeof(ProjectItem))
                .On("get_FileCodeModel", a => new Ide(typeof(FileCodeModel)).On("get_CodeElements",
                    Ide.Collection<CodeElements>(Ide.Namespace("WindowsApplication1",
                        Ide.Class("Form1", "WindowsApplication1.Form1", false, typeof(Form).FullName,
                            FormMethods.Select(Ide.Function).ToArray())))).As<FileCodeModel>())
                .As<ProjectItem>();
            _services[typeof(ProjectItem)] = item;
        }

        public T Add<T>(T component, string name) where T : IComponent
        {
            _container.Add(component, name);
            return component;
        }

        public DesignerHost Host
        {
            // Each read makes a new DesignerHost over this designer.
            get { return new DesignerHost(this); }
        }

        // IDesignerHost
        public IContainer Container { get { return _container; } }
        public bool InTransaction { get { return false; } }
        public bool Loading { get { return false; } }
        public IComponent RootComponent { get { return Root; } }
        public string RootComponentClassName { get { return "WindowsApplication1.Form1"; } }
        public string TransactionDescription { get { return null; } }
        public event EventHandler Activated { add { } remove { } }
        public event EventHandler Deactivated { add { } remove { } }
        public event EventHandler LoadComplete { add { } remove { } }
        public event DesignerTransactionCloseEventHandler TransactionClosed { add { } remove { } }
        public event DesignerTransactionCloseEventHandler TransactionClosing { add { } remove { } }
        public event EventHandler TransactionOpened { add { } remove { } }
        public event EventHandler TransactionOpening { add { } remove { } }
        public void Activate() { }
        public IComponent CreateComponent(Type componentClass) { return CreateComponent(componentClass, null); }
        public IComponent CreateComponent(Type componentClass, string name)
        {
            IComponent component = (IComponent)Activator.CreateInstance(componentClass);
            // Without a name, CreateName supplies the first free numbered name for the type.
            _container.Add(component, name ?? CreateName(_container, componentClass));
            return component;
        }
        public DesignerTransaction CreateTransaction() { return null; }
        public DesignerTransaction CreateTransaction(string description) { return null; }
        public void DestroyComponent(IComponent component) { _container.Remove(component); component.Dispose(); }
        public IDesigner GetDesigner(IComponent component) { return null; }
        Type IDesignerHost.GetType(string typeName) { return ((ITypeResolutionService)this).GetType(typeName, false, false); }
        public void AddService(Type serviceType, object serviceInstance) { _services[serviceType] = serviceInstance; }
        public void AddService(Type serviceType, object serviceInstance, bool promote) { AddService(serviceType, serviceInstance); }
        /// <summary>
        /// Callback-registered services are dropped, so GetService never returns them.
        /// </summary>
        public void AddService(Type serviceType, ServiceCreatorCallback callback) { }
        public void AddService(Type serviceType, ServiceCreatorCallback callback, bool promote) { }
        public void RemoveService(Type serviceType) { _services.Remove(serviceType); }
        public void RemoveService(Type serviceType, bool promote) { RemoveService(serviceType); }
        public object GetService(Type serviceType)
        {
            object service;
            // Only services registered by the constructor or AddService are found; any other type
            // gives null.
            return _services.TryGetValue(serviceType, out service) ? service : null;
        }

        // INameCreationService: the type's name, first letter lower case, and the next free number.
        public string CreateName(IContainer container, Type dataType)
        {
            // For LoggingTask the stem is "loggingTask", and the loop tries loggingTask1,
            // loggingTask2 and so on, returning the first not in the given container; if
            // loggingTask1 exists, the result is loggingTask2.
            string stem = char.ToLowerInvariant(dataType.Name[0]) + dataType.Name.Substring(1);
            for (int i = 1; ; i++)
            {
                if (container.Components[stem + i] == null)
                    return stem + i;
            }
        }
        /// <summary>
        /// A valid name starts with a letter and holds only letters and digits, so underscores are
        /// refused; null or empty is invalid.
        /// </summary>
        public bool IsValidName(string name) { return !string.IsNullOrEmpty(name) && char.IsLetter(name[0]) && name.All(char.IsLetterOrDigit); }
        public void ValidateName(string name)
        {
            // Duplicates are checked against this designer's own container.
            if (!IsValidName(name) || _container.Components[name] != null)
                throw new ArgumentException("Invalid or duplicate name: " + name);
        }

        // IReferenceService
        public IComponent GetComponent(object reference) { return reference as IComponent; }
        /// <summary>
        /// The name comes from the component's site; a non-component or an unsited component gives
        /// null.
        /// </summary>
        public string GetName(object reference) { IComponent c = reference as IComponent; return c != null && c.Site != null ? c.Site.Name : null; }
        public object GetReference(string name) { return _container.Components[name]; }
        public object[] GetReferences() { return _container.Components.Cast<object>().ToArray(); }
        /// <summary>
        /// Filters every component in the container, the root form included, by instance type.
        /// </summary>
        public object[] GetReferences(Type baseType) { return GetReferences().Where(baseType.IsInstanceOfType).ToArray(); }

        // ITypeResolutionService: the types of the assemblies the designer process has loaded.
        public Assembly GetAssembly(AssemblyName name) { return null; }
        public Assembly GetAssembly(AssemblyName name, bool throwOnError) { return null; }
        public Type GetType(string name) { return ((ITypeResolutionService)this).GetType(name, false, false); }
        public Type GetType(string name, bool throwOnError) { return ((ITypeResolutionService)this).GetType(name, throwOnError, false); }
        Type ITypeResolutionService.GetType(string name, bool throwOnError, bool ignoreCase)
        {
            // The Windows Forms assembly and the two Measurement Studio UI assemblies are searched
            // first and then every loaded assembly, so a name found in several resolves to the
            // earliest one.
            foreach (Assembly assembly in new[] { typeof(Form).Assembly, typeof(NationalInstruments.UI.WindowsForms.NumericEdit).Assembly,
                typeof(NationalInstruments.UI.NumericFormatMode).Assembly }.Concat(AppDomain.CurrentDomain.GetAssemblies()))
            {
                // throwOnError is not passed on: a name that is not found gives null rather than
                // an exception.
                Type type = assembly.GetType(name, false, ignoreCase);
                if (type != null)
                    return type;
            }
            return null;
        }
        public string GetPathOfAssembly(AssemblyName name) { return null; }
        public void ReferenceAssembly(AssemblyName name) { }
    }

    /// <summary>The context the DAQ component's designer hands its wizards.</summary>
    internal sealed class WizardContext : IDesignerWizardContext
    {
        public WizardContext(FormDesigner designer, DaqComponent component)
        {
            // Host is read once, so the context keeps one DesignerHost for its life, while each
            // read of FormDesigner.Host makes a new one.
            Host = designer.Host;
            Component = component;
        }

        public DaqComponent Component { get; private set; }
        public DesignerHost Host { get; private set; }

        public object GetService(Type serviceType)
        {
            return Host.GetService(serviceType);
        }
    }

    /// <summary>Runs the code generator of the form's language on the statements a designer generates.</summary>
    internal static class Code
    {
        public static string Of(CodeStatementCollection statements)
        {
            return DesignUtility.GenerateCode(new CSharpCodeProvider(), statements);
        }

        public static string Flat(string code)
        {
            // Splits on spaces, tabs and line breaks and rejoins with single spaces, so
            // indentation and line endings do not matter; runs of spaces inside string literals
            // collapse as well, so "a  b" becomes "a b".
            return string.Join(" ", code.Split(new[] { ' ', '\r', '\n', '\t' }, StringSplitOptions.RemoveEmptyEntries));
        }
    }
}
