using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling.Proxy;
using System.Collections.ObjectModel;
using System.Windows;
namespace NationalInstruments.SourceModel.Modeling.Proxy
{
    /// <summary>
    /// Base type for registering a (virtualized) proxy type
    /// </summary>
   
    [Export(typeof(XamlElementFactory))]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class XamlElementFactory
    {
        /// <summary>
        /// Handles all of the object model creation.
        /// </summary>
        private abstract class XamlElementCreator
        {
            /// <summary>
            /// Creates this instance.
            /// </summary>
            /// <returns>A new instance of a XamlModelElement</returns>
            public abstract XamlElement Create();
        }

        private enum CollectionType
        {
            List,
            Dictionary,
            ResourceDictionary
        }

        #region Creators

        /// <summary>
        /// Same as the overload below with no constructor arguments, so the type's parameterless
        /// constructor is used.
        /// </summary>
        internal static ProxiedElementEntry CreateProxyInstance(XamlElement model, Type type)
        {
            return CreateProxyInstance(model, type, null);
        }

        internal static ProxiedElementEntry CreateProxyInstance(XamlElement model, Type type, object[] args)
        {
            object instance = Activator.CreateInstance(type, args);
            // The new entry's index is the current count of proxied objects, so it is appended
            // after the existing ones.
            return model.CreateProxyEntry(instance, false, model.ProxiedObjects.Count());
        }

        /// <summary>
        /// Default provider for any model element
        /// </summary>
        private class NewXamlElementCreator : XamlElementCreator
        {
            /// <summary>
            /// Creates this instance.
            /// </summary>
            /// <returns>Returns a newly initialized model element.</returns>
            public override XamlElement Create()
            {
                return new XamlElement();
            }       
        }

        private class ExportedTypeCreator : XamlElementCreator
        {
            private Type _exportedType;
            [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = @"TODO")]
            private Type _xamlType;
            [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = @"TODO")]
            private ICompositionHost _host;
            [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = @"TODO")]
            private XamlElementFactory _factory;

            public ExportedTypeCreator(Type exportedType, Type xamlType, ICompositionHost host, XamlElementFactory factory)
            {
                _exportedType = exportedType;
                _xamlType = xamlType;
                _host = host;
                _factory = factory;
            }

            public override XamlElement Create()
            {
                // The exported element type must have a public parameterless constructor and
                // derive from XamlElement, or this throws.
                return (XamlElement)Activator.CreateInstance(_exportedType);
            }

          
        }

        /// <summary>
        /// Handles all of the various generic collections.
        /// </summary>
        private class CollectionTypeCreator : XamlElementCreator
        {
            private CollectionType _collectionType;
            [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields", Justification = @"TODO")]
            private ICompositionHost _host;

            public CollectionTypeCreator(CollectionType collectionType, ICompositionHost host)
            {
                _collectionType = collectionType;
                _host = host;
            }

            public override XamlElement Create()
            {
                switch (_collectionType)
                {
                    case CollectionType.List:
                        return new ListModelElement();
                    case CollectionType.Dictionary:
                        return new DictionaryModelElement();
                    case CollectionType.ResourceDictionary:
                        return new ResourceDictionaryModelElement();
                    default:
                        // Only reachable if a value is added to CollectionType without a matching
                        // case here.
                        throw new InvalidOperationException();
                }
            }
        }

        #endregion
       
        /// <summary>
        /// Will not dispose proxies.
        /// </summary>
        public bool KeepAllProxies
        { get; set; }

        /// <summary>
        /// Elements are recorded here only while KeepAllProxies is true; the list grows until
        /// ClearAllProxies is called.
        /// </summary>
        private Collection<XamlElement> _allProxies = new Collection<XamlElement>();
        /// <summary>
        /// Read-only collection of all proxies.  Useful for debugging eternal problems.
        /// </summary>
        public IEnumerable<XamlElement> AllProxies
        {
            get { return _allProxies; }
        }

        /// <summary>
        /// Clears list of proxies.
        /// </summary>
        public void ClearAllProxies()
        {
            _allProxies.Clear();
        }

        /// <summary>
        /// Gets or sets the available proxies
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = @"TODO")]
        [ImportMany]
        public IEnumerable<Lazy<XamlElement, IXamlElementMetadataView>> ProxyTypes
        { get; set; }

        /// <summary>
        /// Gets or sets the composition host.
        /// </summary>
        /// <value>The host.</value>
        [Import]
        public ICompositionHost Host
        { get; set; }

        /// <summary>
        /// Gets or sets the proxy converters.
        /// </summary>
        /// <value>The proxy converters.</value>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = @"TODO")]
        [ImportMany]
        public IEnumerable<Lazy<IXamlElementInitializer, IXamlElementInitializerInfo>> ProxyInitializers
        { get; set; }          

        /// <summary>
        /// Gets or sets the proxied object managers.
        /// </summary>
        [ImportMany]
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = @"TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = @"Proxied", Justification = @"TODO")]
        public IEnumerable<Lazy<IProxiedObjectManager, IProxiedObjectManagerMetadata>> ProxiedObjectManagers
        { get; set; }

        private Memo<Type, XamlElementCreator> _xamlElementCreators;
        private Memo<Type, IXamlElementInitializer> _xamlElementInitializers;
        private Memo<Type, Type> _proxiedObjectManagerTypes;

        /// <summary>
        /// Initializes a new instance of the <see cref="XamlElementFactory" /> class.
        /// </summary>
        public XamlElementFactory()
        {
            KeepAllProxies = false;
            // Each lookup is memoized per type, so the export and initializer searches run once
            // per type rather than on every element creation.
            _xamlElementCreators = new FuncMemo<Type, XamlElementCreator>(CreateXamlElementCreator);
            _xamlElementInitializers = new FuncMemo<Type, IXamlElementInitializer>(FindXamlElementInitializer);
            _proxiedObjectManagerTypes = new FuncMemo<Type, Type>(FindProxiedObjectManagerType);
        }

        /// <summary>
        /// Initializes a model object from a concrete instance.
        /// </summary>
        /// <param name="o">Pre-initialized object.</param>
        /// <returns></returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = @"o", Justification = @"TODO")]
        public XamlElement CreateModelElement(object o)
        {
            // A null object yields a null element rather than an exception.
            if (o == null)
            {
                return null;
            }
            Type t = o.GetType();
            var creator = _xamlElementCreators[t];
            var xamlElement = creator.Create();

            // Unlike CreateXamlElement, this path runs no element initializer, does not call
            // DoFinishInitializing and does not record the element in the proxy list.
            InitializeDependencies(xamlElement, t);

            xamlElement.AddProxiedObject(o);

            return xamlElement;
        }

        private void InitializeDependencies(XamlElement xamlElement, Type receivedType)
        {
            xamlElement.ReceivedType = receivedType;
            xamlElement.Host = Host;
            xamlElement.Factory = this;
            // The manager is looked up by the element's own type, not the received type, so
            // different element kinds can have different managers.
            xamlElement.ProxiedObjectManager = FindProxiedObjectManager(xamlElement.GetType());

            // This call fails when no manager is registered for the element type or any of its
            // base types, because the lookup then returns null.
            xamlElement.ProxiedObjectManager.Initialize(xamlElement);
        }

        /// <summary>
        /// The order matters: dependencies first so the manager exists before an object is
        /// attached, then the initializer, then DoFinishInitializing as the last step.
        /// </summary>
        private XamlElement CreateXamlElement(Type t, bool createProxiedObject, bool postInitialize, params object[] args)
        {
            XamlElementCreator creator = _xamlElementCreators[t];
            XamlElement xe = creator.Create();
            InitializeDependencies(xe, t);
            
            //Also need to create the linked object
            if (createProxiedObject)
            {
                // The proxied object is built from the requested type with the given constructor
                // arguments, not from the element type.
                xe.AddProxiedObject(Activator.CreateInstance(t, args));
            }
            
            if (KeepAllProxies)
            {
                _allProxies.Add(xe);
            }

            // The initializer is matched against the element type that was created, while the
            // creator was chosen by the requested type.
            IXamlElementInitializer initializer = _xamlElementInitializers[xe.GetType()];
            if (initializer != null)
            {
                initializer.Initialize(xe);
            }

            if (postInitialize)
            {
                xe.DoFinishInitializing();
            }

            return xe;
        }

        internal XamlElement FromType(Type t, bool createProxiedObject, bool postInitialize, params object[] args)
        {
            return CreateXamlElement(t, createProxiedObject, postInitialize, args);
        }

        /// <summary>
        /// Creates the proxy from a type which has been registered using the container.
        /// </summary>
        /// <param name="t">The type of the target to create.</param>
        /// <param name="args">Any arguments required by the type's constructor.</param>
        /// <returns>A newly initialized ModelElement, ready for use.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = @"t", Justification = @"TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = @"Proxied", Justification = @"TODO")]
        public XamlElement FromType(Type t, bool createProxiedObject, params object[] args)
        {
            return CreateXamlElement(t, createProxiedObject, true, args);
        }

        /// <summary>
        /// Creates the proxy from a type which has been registered using the container.
        /// </summary>
        /// <param name="t">The type of the target to create.</param>
        /// <param name="args">Any arguments required by the type's constructor.</param>
        /// <returns>A newly initialized ModelElement, ready for use.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = @"t", Justification = @"TODO")]
        public XamlElement FromType(Type t, params object[] args)
        {
            return CreateXamlElement(t, true,true, args);
        }

        /// <summary>
        /// Creates a ModelElement from a model element type (e.g., CommandModelElement) instead of a concrete type.
        /// </summary>
        /// <param name="modelType">The model type to create a proxy element.</param>
        /// <param name="createProxiedObject">Indicates whether or not a proxy for the model type should be consulted.</param>
        /// <param name="args">The constructor parameters for the model object.</param>
        /// <returns>A new ModelElement initialized and ready for use.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = @"Proxied", Justification = @"TODO")]
        public XamlElement FromModelType(Type modelType, bool createProxiedObject, params object[] args)
        {
            // This creates each exported element's value to compare its runtime type, so every
            // lazy export up to the first match is instantiated.
            Lazy<XamlElement, IXamlElementMetadataView> type = ProxyTypes.FirstOrDefault(ex => ex.Value.GetType() == modelType);

            if (type != null)
            {
                // Returns null rather than throwing when no export matches or its XAML type name
                // cannot be resolved.
                Type t = XamlHelpers.ResolveNamespaceQualifiedType(type.Metadata.XamlTypeName);
                if(t != null)
                {
                   return FromType(t, createProxiedObject, args);
                }
            }

            return null;
        }

        /// <summary>
        /// Creates a copy of a model element from an existing element.
        /// </summary>
        /// <param name="existingXamlElement">Existing element.</param>
        /// <param name="t">The type of the target to create.</param>
        /// <param name="args">Any arguments required by the type's constructor.</param>
        /// <returns>A new ModelElement initialized and ready for use.</returns>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = @"t", Justification = @"TODO")]
        public XamlElement FromXamlElement(XamlElement existingXamlElement, Type t, params object[] args)
        {
            // The new element gets no proxied object of its own; its state comes from the existing
            // element.
            XamlElement result = FromType(t, false, true, args);
            result.InitializeFromXamlElement(existingXamlElement);
            return result;
        }

        /// <summary>
        ///     Creates the static resource model element.
        /// </summary>
        /// <param name="key">The resource key.</param>
        /// <returns>StaticResourceModelElement.</returns>
        public StaticResourceModelElement CreateStaticResourceModel(string key)
        {
            StaticResourceModelElement result = new StaticResourceModelElement(key);
            // A static resource element has no received type, so null is recorded and no creator
            // or initializer is involved.
            InitializeDependencies(result, null);
            return result;
        }

        /// <summary>
        /// Tests if the input type is a known collection type and returns back the enum that indicates what type of collection it is.
        /// </summary>
        /// <param name="xamlType">The input type.</param>
        /// <param name="collectionType">The type of collection if it is one of the known collection types.</param>
        /// <returns>True if the input type is a known collection type, otherwise false.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = @"TODO")]
        private bool TryFindCollectionType(Type xamlType, out CollectionType collectionType)
        {
            // The out parameter must be assigned on every path, so List is written first even when
            // false is returned.
            collectionType = CollectionType.List;
            // Name checks run before interface checks, so any type whose name starts with List, in
            // any case, counts as a list unless it starts with ListBox.
            if (xamlType.Name.StartsWith("List", StringComparison.OrdinalIgnoreCase) && !xamlType.Name.StartsWith("ListBox", StringComparison.OrdinalIgnoreCase))
            {
                collectionType = CollectionType.List;
                return true;
            }
            // ResourceDictionary is tested before the dictionary interfaces, which it would
            // otherwise match as a plain dictionary.
            if (xamlType == typeof(ResourceDictionary))
            {
                collectionType = CollectionType.ResourceDictionary;
                return true;
            }
            // List interfaces are checked before dictionary ones, so a type implementing both is
            // treated as a list.
            if (xamlType.IsListType())
            {
                collectionType = CollectionType.List;
                return true;
            }
            if (xamlType.IsDictionaryType())
            {
                collectionType = CollectionType.Dictionary;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Helper to traverse up in progressively more abstract base classes until we find a match.
        /// </summary>
        /// <typeparam name="T">Return type.</typeparam>
        /// <param name="typeToMatch">Type to match.</param>
        /// <param name="matcher">Matching function from which to find a non-null result.</param>
        /// <returns>Matched result.</returns>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = @"TODO")]
        private T FindClosestTypeMatch<T>(Type typeToMatch, Func<Type, T> matcher) 
            where T : class
        {
            // The type itself is tried first, then each base class; interfaces are never tried.
            // Null is returned only if no type up to the root matches.
            for (Type t = typeToMatch; t != null; t = t.BaseType)
            {
                T result = matcher(t);
                if (result != null)
                {
                    return result;
                }
            }
            return default(T);
        }

        private XamlElementCreator CreateXamlElementCreator(Type xamlType)
        {
            CollectionType collectionType;

            // Collection types win over exported types, so an export registered for a list or
            // dictionary type is never used.
            if (TryFindCollectionType(xamlType, out collectionType))
            {
                return new CollectionTypeCreator(collectionType, Host);
            }

            // Exports are matched on the full type name, so for a generic type only the exact
            // constructed name matches.
            Lazy<XamlElement, IXamlElementMetadataView> mapped = FindClosestTypeMatch(xamlType, type => ProxyTypes.FirstOrDefault(ex => ex.Metadata.XamlTypeName == type.FullName));
            if (mapped != null)
            {
                return new ExportedTypeCreator(mapped.Value.GetType(), xamlType, Host, this);
            }

            // If nothing matches, a plain XamlElement is created.
            return new NewXamlElementCreator();
        }

        private IXamlElementInitializer FindXamlElementInitializer(Type xamlElementType)
        {
            Lazy<IXamlElementInitializer, IXamlElementInitializerInfo> initializer =
                FindClosestTypeMatch(xamlElementType, type => ProxyInitializers.FirstOrDefault(ex => ex.Metadata.InitializedType.Equals(type)));
            if (initializer == null)
            {
                return null;
            }
            return initializer.Value;
        }

        private Type FindProxiedObjectManagerType(Type xamlElementType)
        {
            Lazy<IProxiedObjectManager, IProxiedObjectManagerMetadata> management =
                FindClosestTypeMatch(xamlElementType, type => ProxiedObjectManagers.FirstOrDefault(ex => ex.Metadata.ModelType.Equals(type)));
            if (management == null)
            {
                return null;
            }
            return management.Value.GetType();
        }

        private IProxiedObjectManager FindProxiedObjectManager(Type xamlElementType)
        {
            Type t = _proxiedObjectManagerTypes[xamlElementType];
            if (t == null)
            {
                return null;
            }
            // A new manager instance is created for every element; only the manager type is
            // memoized.
            return Activator.CreateInstance(t) as IProxiedObjectManager;
        }
    }
}
