using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The base of every model element: its owner and components, its properties (CLR properties exposed as property
    /// symbols, and symbols stored on the element), the change notification of its properties, the services of its tree
    /// and the transaction manager its changes are recorded by.
    /// </summary>
    public abstract partial class Element : INotifyPropertyChanged, IQueryService, IPropertyLocalStorage, IParsable
    {
        private static readonly Dictionary<Type, IReadOnlyList<SerializablePropertySymbol>> _symbolsByType = new Dictionary<Type, IReadOnlyList<SerializablePropertySymbol>>();
        private readonly Dictionary<PropertySymbol, object> _storedValues = new Dictionary<PropertySymbol, object>();
        private IElementServices _elementServices;
        private ITransactionManager _transactionManager;

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the element that owns this one, or null for a root.
        /// </summary>
        public Element Owner { get; private set; }

        /// <summary>
        /// The name under which an edit of a parameter's element itself is reported (the signature caches follow it,
        /// beside the parameter's name, type, call usage and direction).
        /// </summary>
        public const string ElementPropertyName = "Element";

        /// <summary>
        /// Gets the owned components, in order. Elements that own components return an <see cref="OwnerComponentCollection"/>.
        /// </summary>
        public virtual IEnumerable<Element> Components => Enumerable.Empty<Element>();

        /// <summary>
        /// Gets the XML name the element is stored under.
        /// </summary>
        public virtual XName XmlElementName => XName.Get(GetType().Name, Constants.Namespace);

        /// <summary>
        /// Gets the documentation of the element (<see cref="CreateDocumentation"/>).
        /// </summary>
        public virtual IDocumentation Documentation => CreateDocumentation();

        /// <summary>
        /// Creates the documentation of the element: by default its type's name and description (see
        /// <see cref="StaticDocumentation"/>); an element type adds to it, such as the instance's name.
        /// </summary>
        /// <returns>The documentation.</returns>
        protected virtual IDocumentation CreateDocumentation() => StaticDocumentation.Retrieve(this);

        /// <summary>
        /// Gets the services of the element tree (its file, its host), or null while the element is not attached; an element
        /// that a running parse made has those of the file it is parsed into.
        /// </summary>
        public virtual IElementServices ElementServices
            => _elementServices ?? (Owner as IElementServices) ?? Owner?.ElementServices ?? Persistence.ParsedElementServices.Of(this);

        /// <summary>
        /// Gets the composition host of the element tree, or null.
        /// </summary>
        public virtual ICompositionHost Host
        {
            get { return ElementServices?.Host ?? _host; }
            set { _host = value; }
        }

        /// <summary>The host given to an element that is in no tree yet (its tree's host comes first).</summary>
        private ICompositionHost _host;

        /// <summary>
        /// Gets the file the tree is stored in, or null.
        /// </summary>
        public SourceFileBase File => ElementServices?.File;

        /// <summary>Gets the definition at the root of the element's tree (that of the tree an envoy lives in), or null.</summary>
        public Definition Definition => ElementServices?.Definition;

        /// <summary>
        /// Gets the envoy that scopes the services of the element: the envoy that references its file, or null.
        /// </summary>
        public NationalInstruments.SourceModel.Envoys.Envoy ServiceScopingEnvoy => ElementServices?.ReferencingEnvoy;

        /// <summary>
        /// Gets the transaction manager that records the changes of the element tree, or null.
        /// </summary>
        public virtual ITransactionManager TransactionManager
            => _transactionManager ?? Owner?.TransactionManager ?? _elementServices?.GetTransactionServices()?.TransactionManager;

        /// <summary>
        /// Gets the notification manager of the model the element is in (that of its transaction manager), or null.
        /// </summary>
        /// <returns>The notification manager.</returns>
        public IModelNotificationManager GetModelNotificationManager()
        {
            return (TransactionManager as TransactionManager)?.NotificationManager;
        }

        /// <summary>
        /// Gets the recruiter that records the changes of the element; elements of no model with a manager record nothing.
        /// </summary>
        public ITransactionRecruiter TransactionRecruiter => TransactionManager?.TransactionRecruiter ?? NullRecruiter.Current;

        /// <summary>
        /// Gets where the element stands in the life of its tree.
        /// </summary>
        public virtual ElementState State { get; private set; } = ElementState.New;

        /// <summary>
        /// Gets whether the element belongs to a tree with services.
        /// </summary>
        public bool Rooted => State == ElementState.Attached;

        /// <summary>
        /// Gets whether the element is not (or no longer) part of a tree with services, or is leaving it; an element that a
        /// running parse made counts as part of the file it is parsed into.
        /// </summary>
        /// <returns>Whether it is.</returns>
        public bool IsDetachedOrDetaching() => State != ElementState.Attached && Persistence.ParsedElementServices.Of(this) == null;

        /// <summary>
        /// Gets the messages reported about the element (its source file holds them).
        /// </summary>
        /// <returns>The messages.</returns>
        public IEnumerable<IMessage> GetMessages() => MessageScope?.AllMessages.GetMessages(this) ?? Enumerable.Empty<IMessage>();

        /// <summary>
        /// Gets the scope of the messages reported about the element: its source file's, or, in a definition embedded in
        /// an envoy (no file of its own), the envoy's.
        /// </summary>
        public virtual IMessageGroupScope MessageScope => File ?? ElementServices as IMessageGroupScope;

        /// <summary>
        /// Gets the root of the element tree.
        /// </summary>
        public Element RootElement
        {
            get
            {
                var element = this;
                while (element.Owner != null)
                {
                    element = element.Owner;
                }
                return element;
            }
        }

        /// <summary>
        /// Gets the properties whose values are set on the element.
        /// </summary>
        public virtual IEnumerable<KeyValuePair<PropertySymbol, object>> AllSetPropertyValues
        {
            get
            {
                var exposed = SerializableSymbols.OfType<ElementPropertySymbol>()
                    .Where(symbol => IsSet(symbol))
                    .Select(symbol => new KeyValuePair<PropertySymbol, object>(symbol, symbol.GetValue(this)));
                return exposed.Concat(_storedValues.ToList()).ToList();
            }
        }

        /// <inheritdoc />
        public IEnumerable<KeyValuePair<PropertySymbol, object>> AllPropertyValues
            => SerializableSymbols.Select(symbol => new KeyValuePair<PropertySymbol, object>(symbol, this.GetPropertyValue(symbol))).ToList();

        /// <summary>
        /// Gets the serializable properties of the element: the property symbols its type and base types declare.
        /// </summary>
        public virtual IEnumerable<SerializablePropertySymbol> SerializableSymbols => GetSymbolsOfType(GetType());

        /// <summary>
        /// Gets the type of a property's values for this element: the property's value type (a model may tell another).
        /// </summary>
        /// <param name="symbol">The property.</param>
        /// <returns>The type.</returns>
        public virtual Type GetPropertyType(PropertySymbol symbol)
        {
            return symbol.ValueType;
        }

        /// <summary>
        /// Gets all the properties of the element: the property symbols its type and base types declare.
        /// </summary>
        public IEnumerable<PropertySymbol> AllProperties => SerializableSymbols;

        /// <inheritdoc />
        public virtual IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
            => Enumerable.Empty<ParsableNamespaceVersionCompatibility>();

        /// <inheritdoc />
        XName IParsable.Name => XmlElementName;

        /// <summary>
        /// Gets a value indicating whether the element keeps an identifier that is unique within its definition.
        /// </summary>
        protected internal virtual bool UsesUniqueIdentifier => false;

        /// <summary>
        /// Exposes a CLR property of an element type as a serializable property symbol; its value is read and written
        /// through the property (whose setter records the change).
        /// </summary>
        /// <typeparam name="T">The element type.</typeparam>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="getter">Reads the property.</param>
        /// <param name="setter">Writes the property.</param>
        /// <param name="serializer">Writes and reads the values.</param>
        /// <param name="defaultValue">The default value, which is not written.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeStaticProperty<T>(string name, Func<T, object> getter, Action<T, object> setter, IElementPropertySerializer serializer, object defaultValue = null)
            where T : Element
        {
            return ExposeStaticProperty(name, getter, setter, serializer, defaultValue, PropertySymbolAttributes.None);
        }

        /// <summary>
        /// Exposes a CLR property of an element type as a serializable property symbol with attributes.
        /// </summary>
        /// <typeparam name="T">The element type.</typeparam>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="getter">Reads the property.</param>
        /// <param name="setter">Writes the property.</param>
        /// <param name="serializer">Writes and reads the values.</param>
        /// <param name="defaultValue">The default value, which is not written.</param>
        /// <param name="attributes">The attributes of the symbol.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeStaticProperty<T>(string name, Func<T, object> getter, Action<T, object> setter, IElementPropertySerializer serializer, object defaultValue, PropertySymbolAttributes attributes)
            where T : Element
        {
            return new ElementPropertySymbol(XName.Get(name), typeof(T), element => getter((T)element), setter == null ? null : new Action<Element, object>((element, value) => setter((T)element, value)), serializer, defaultValue, attributes);
        }

        /// <summary>
        /// Exposes a CLR property of an element type as a serializable property symbol with attributes and the name the
        /// user sees for it (351's user-defined refnum class gives its properties localized names).
        /// </summary>
        /// <typeparam name="T">The element type.</typeparam>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="getter">Reads the property.</param>
        /// <param name="setter">Writes the property.</param>
        /// <param name="serializer">Writes and reads the values.</param>
        /// <param name="defaultValue">The default value, which is not written.</param>
        /// <param name="attributes">The attributes of the symbol.</param>
        /// <param name="displayName">The symbol's display name.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeStaticProperty<T>(string name, Func<T, object> getter, Action<T, object> setter, IElementPropertySerializer serializer, object defaultValue, PropertySymbolAttributes attributes, string displayName)
            where T : Element
        {
            return new ElementPropertySymbol(XName.Get(name), typeof(T), element => getter((T)element), setter == null ? null : new Action<Element, object>((element, value) => setter((T)element, value)), serializer, defaultValue, attributes, displayName);
        }

        /// <summary>
        /// Exposes a CLR property of an element type as a serializable property symbol with the type of its values,
        /// attributes and the name the user sees for it (351's user-defined refnum contents).
        /// </summary>
        /// <typeparam name="T">The element type.</typeparam>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="getter">Reads the property.</param>
        /// <param name="setter">Writes the property.</param>
        /// <param name="serializer">Writes and reads the values.</param>
        /// <param name="defaultValue">The default value, which is not written.</param>
        /// <param name="valueType">The type of the property's values.</param>
        /// <param name="attributes">The attributes of the symbol.</param>
        /// <param name="displayName">The symbol's display name.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeStaticProperty<T>(string name, Func<T, object> getter, Action<T, object> setter, IElementPropertySerializer serializer, object defaultValue, Type valueType, PropertySymbolAttributes attributes, string displayName)
            where T : Element
        {
            return new ElementPropertySymbol(XName.Get(name), typeof(T), element => getter((T)element), setter == null ? null : new Action<Element, object>((element, value) => setter((T)element, value)), serializer, defaultValue, valueType, attributes, displayName);
        }

        /// <summary>
        /// Adds a component at the end.
        /// </summary>
        /// <param name="component">The component.</param>
        public void AddComponent(Element component)
        {
            InsertComponent(ComponentsForModify.Count, component);
        }

        /// <summary>
        /// Inserts a component.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="component">The component.</param>
        public virtual void InsertComponent(int index, Element component)
        {
            ComponentsForModify.Insert(index, component);
        }

        /// <summary>
        /// Removes a component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>Whether it was a component of this element.</returns>
        public virtual bool RemoveComponent(Element component)
        {
            return ComponentsForModify.Remove(component);
        }

        /// <summary>
        /// Removes the element from its owner, so it leaves the tree.
        /// </summary>
        public virtual void Delete()
        {
            OnDeleting();
            Owner?.RemoveComponent(this);
        }

        /// <summary>
        /// Moves the element from its owner to another element, as the last of its components.
        /// </summary>
        /// <param name="newOwner">The new owner.</param>
        public void ReparentUnder(Element newOwner)
        {
            if (Owner == newOwner)
            {
                return;
            }
            Owner?.RemoveComponent(this);
            newOwner.AddComponent(this);
        }

        /// <summary>
        /// Moves a component of this element to another index.
        /// </summary>
        /// <param name="index">The new index.</param>
        /// <param name="component">The component.</param>
        public void MoveComponent(int index, Element component)
        {
            var components = ComponentsForModify;
            if (components.IndexOf(component) == index)
            {
                return;
            }
            components.Remove(component);
            components.Insert(Math.Min(index, components.Count), component);
        }

        /// <summary>
        /// Gets the element and then its descendants, breadth first.
        /// </summary>
        /// <returns>The elements.</returns>
        public IEnumerable<Element> GetSelfAndDescendantsBreadthFirst()
        {
            return new[] { this }.Concat(GetDescendantsBreadthFirst());
        }

        /// <summary>
        /// Gets the element's descendants, breadth first (the element itself excluded).
        /// </summary>
        /// <returns>The elements.</returns>
        public IEnumerable<Element> GetDescendantsBreadthFirst()
        {
            return GetDescendantsBreadthFirst(_ => true);
        }

        /// <summary>
        /// Gets the element's descendants, breadth first (the element itself excluded); the components of a descendant
        /// are visited only where <paramref name="visitChildren"/> says so.
        /// </summary>
        /// <param name="visitChildren">Whether to visit the components of a descendant.</param>
        /// <returns>The elements.</returns>
        public IEnumerable<Element> GetDescendantsBreadthFirst(Func<Element, bool> visitChildren)
        {
            var queue = new Queue<Element>(Components);
            while (queue.Count > 0)
            {
                var element = queue.Dequeue();
                yield return element;
                if (visitChildren(element))
                {
                    foreach (var component in element.Components)
                    {
                        queue.Enqueue(component);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the element's child elements: its components.
        /// </summary>
        /// <returns>The elements.</returns>
        public IEnumerable<Element> GetChildElements()
        {
            return Components;
        }

        /// <summary>
        /// Gets the owners of the element, nearest first.
        /// </summary>
        /// <returns>The elements.</returns>
        public IEnumerable<Element> GetAncestors()
        {
            for (var element = Owner; element != null; element = element.Owner)
            {
                yield return element;
            }
        }

        /// <summary>
        /// Gets whether this element owns <paramref name="other"/>, directly or through its owners.
        /// </summary>
        /// <param name="other">The element to look for under this one.</param>
        /// <returns>True if this element is among the owners of <paramref name="other"/>.</returns>
        public bool IsAncestorOf(Element other)
        {
            return other != null && other.GetAncestors().Contains(this);
        }

        /// <summary>
        /// Gets the element and its owners, nearest first.
        /// </summary>
        /// <returns>The elements.</returns>
        public IEnumerable<Element> GetSelfAndAncestors()
        {
            for (var element = this; element != null; element = element.Owner)
            {
                yield return element;
            }
        }

        /// <summary>
        /// Gets the element and its owners, nearest first, up to where the search stops.
        /// </summary>
        /// <param name="stopAt">Where the search stops.</param>
        /// <returns>The elements.</returns>
        public IEnumerable<Element> GetSelfAndAncestors(StopAtAncestor stopAt)
        {
            for (var element = this; element != null; element = element.Owner)
            {
                if (stopAt == StopAtAncestor.ExclusiveOwner && element is Definition)
                {
                    yield break;
                }
                yield return element;
                if (stopAt == StopAtAncestor.Owner && element != this)
                {
                    yield break;
                }
                if (stopAt == StopAtAncestor.FileDefinition && element is Definition && element.Owner?.GetFirstSelfAndAncestorOfType<Definition>() == null)
                {
                    yield break;
                }
                if (stopAt == StopAtAncestor.IndependentElement
                    && (element is Definition || element is GuidelinePanelModel || element is Diagram
                        || element.Owner is Definition || element.Owner is GuidelinePanelModel || element.Owner is Diagram))
                {
                    yield break;
                }
                if (stopAt == StopAtAncestor.UIModel && element is UIModel)
                {
                    yield break;
                }
                if (stopAt == StopAtAncestor.LayoutControl && element is LayoutControlModel && !(element.Owner is LayoutControlModel))
                {
                    yield break;
                }
                if (stopAt == StopAtAncestor.StopAtDefinition && element is Definition)
                {
                    yield break;
                }
                if (stopAt == StopAtAncestor.Panel && element is GuidelinePanelModel)
                {
                    yield break;
                }
                if (stopAt == StopAtAncestor.Diagram && element is Diagram)
                {
                    yield break;
                }
                if (stopAt == StopAtAncestor.UIContainerOrDiagram && (element is GuidelinePanelModel || element is Diagram))
                {
                    yield break;
                }
                if (stopAt == StopAtAncestor.IsElementContainerModel && (element is GuidelinePanelModel || element is Definition))
                {
                    yield break;
                }
            }
        }

        /// <summary>
        /// Runs an action on each descendant of type <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="action">The action.</param>
        public void ForEachDescendantOfType<T>(Action<T> action) where T : class
        {
            foreach (var element in GetDescendantsBreadthFirst().OfType<T>().ToList())
            {
                action(element);
            }
        }

        /// <summary>
        /// Gets the nearest owner of type <typeparamref name="T"/>, or null.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <returns>The owner, or null.</returns>
        public T GetFirstAncestorOfType<T>() where T : class
        {
            for (var element = Owner; element != null; element = element.Owner)
            {
                if (element is T found)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the nearest owner of type <typeparamref name="T"/> up to where the search stops, or null.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="stopAt">Where the search stops.</param>
        /// <returns>The owner, or null.</returns>
        public T GetFirstAncestorOfType<T>(StopAtAncestor stopAt) where T : class
        {
            return (stopAt == StopAtAncestor.Self ? GetSelfAndAncestors(stopAt) : GetAncestors(stopAt)).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the owners of the element, nearest first, up to where the search stops (<see cref="StopAtAncestor.Owner"/>:
        /// the nearest owner only).
        /// </summary>
        /// <param name="stopAt">Where the search stops.</param>
        /// <returns>The owners.</returns>
        public IEnumerable<Element> GetAncestors(StopAtAncestor stopAt)
        {
            if (stopAt == StopAtAncestor.Owner)
            {
                return Owner != null ? new[] { Owner } : Enumerable.Empty<Element>();
            }
            return Owner?.GetSelfAndAncestors(stopAt) ?? Enumerable.Empty<Element>();
        }

        /// <summary>
        /// Gets the first of the element and its owners, nearest first, that is of type <typeparamref name="T"/>, or null.
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="stopAt">Where the search stops.</param>
        /// <returns>The element, or null.</returns>
        public T GetFirstSelfAndAncestorOfType<T>(StopAtAncestor stopAt = StopAtAncestor.NeverStop) where T : class
        {
            if (stopAt != StopAtAncestor.NeverStop && stopAt != StopAtAncestor.StopAtDefinition)
            {
                return GetSelfAndAncestors(stopAt).OfType<T>().FirstOrDefault();
            }
            for (var element = this; element != null; element = element.Owner)
            {
                if (element is T found)
                {
                    return found;
                }
                if (stopAt == StopAtAncestor.StopAtDefinition && element is Definition)
                {
                    break;
                }
            }
            return null;
        }

        /// <summary>
        /// Queries the services of the element: the element itself where it implements <typeparamref name="T"/>, else
        /// the services it inherits from the nearest service scope above it (<see cref="IServiceScope"/>, a panel).
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>The services.</returns>
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            var self = this as T;
            if (self != null)
            {
                return new QueryResult<T>(self);
            }
            var scope = Owner?.GetFirstSelfAndAncestorOfType<IServiceScope>();
            return scope != null ? scope.QueryInheritedService<T>() : new QueryResult<T>(Enumerable.Empty<object>());
        }

        /// <summary>
        /// Checks the model; true when it is valid.
        /// </summary>
        /// <param name="context">Collects the problems found.</param>
        /// <returns>Whether the model is valid.</returns>
        public virtual bool CheckModel(ValidationContext context)
        {
            return Components.Aggregate(true, (valid, component) => component.CheckModel(context) && valid);
        }

        /// <summary>
        /// Takes the read lock of the model; disposing the token releases it.
        /// </summary>
        /// <returns>The token.</returns>
        public IDisposable AcquireModelReadLock()
        {
            var manager = TransactionManager;
            return manager != null ? manager.Lock.AcquireReadLock() : new DisposeAction(() => { });
        }

        /// <summary>
        /// Gets the components to write when the element is generated to XML.
        /// </summary>
        /// <param name="options">How the element is generated.</param>
        /// <returns>The components.</returns>
        public virtual IEnumerable<Element> ComponentsForGenerate(ElementGenerationOptions options)
        {
            return Components.Where(component => !component.DoNotGenerateThisElement(options));
        }

        /// <summary>
        /// Gets whether the element is left out when its owner is generated to XML.
        /// </summary>
        /// <param name="options">How the element is generated.</param>
        /// <returns>Whether it is.</returns>
        public virtual bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            return false;
        }

        /// <summary>
        /// Gets the properties to write when the element is generated to XML: those the element holds as set (<see cref="IsSet"/>)
        /// whose value differs from the default, and those marked <see cref="PropertySymbolAttributes.SerializationRequired"/>.
        /// </summary>
        /// <param name="options">How the element is generated.</param>
        /// <returns>The properties and values.</returns>
        public virtual IEnumerable<KeyValuePair<PropertySymbol, object>> PropertiesForGenerate(IParsableGenerationOptions options)
        {
            foreach (var symbol in SerializableSymbols)
            {
                var metadata = symbol.GetMetadata(this);
                if ((metadata.Attributes & PropertySymbolAttributes.DoNotPersist) != 0)
                {
                    continue;
                }
                if ((metadata.Attributes & PropertySymbolAttributes.ForMergeOnly) != 0 && !IsMergeGeneration(options))
                {
                    continue;
                }
                var serializer = symbol.GetSerializer(this);
                var value = this.GetPropertyValue(symbol);
                var defaultValue = symbol.GetDefaultValue(this);
                var isSet = IsSet(symbol) && (serializer != null ? serializer.IsSet(symbol, this, value, defaultValue) : !Equals(value, defaultValue));
                if (isSet || (metadata.Attributes & PropertySymbolAttributes.SerializationRequired) != 0)
                {
                    yield return new KeyValuePair<PropertySymbol, object>(symbol, value);
                }
            }
        }

        private static bool IsMergeGeneration(IParsableGenerationOptions options)
        {
            var reason = (options as Persistence.ElementGenerationOptions)?.GenerationReason;
            return reason == Persistence.GenerationReason.LinkedContextPropagation || reason == Persistence.GenerationReason.MergeScript;
        }

        /// <summary>
        /// Adds a component read by the parser.
        /// </summary>
        /// <param name="component">The component.</param>
        protected virtual void AddParsedComponent(Element component)
        {
            AddComponent(component);
        }

        /// <inheritdoc />
        void IParsable.AddParsedComponent(IParsable component)
        {
            AddParsedComponent((Element)component);
        }

        /// <inheritdoc />
        IEnumerable<IParsable> IParsable.ComponentsForGenerate(IParsableGenerationOptions options)
        {
            return ComponentsForGenerate(options as ElementGenerationOptions ?? new ElementGenerationOptions(GenerationReason.Save));
        }

        /// <inheritdoc />
        bool IParsable.DoNotGenerateThisComponent(IParsableGenerationOptions options)
        {
            return DoNotGenerateThisElement(options as ElementGenerationOptions ?? new ElementGenerationOptions(GenerationReason.Save));
        }

        /// <summary>
        /// Gets whether a property's value is set on the element (for an exposed CLR property: differs from its default).
        /// </summary>
        /// <param name="symbol">The property.</param>
        /// <returns>Whether it is set.</returns>
        public virtual bool IsSet(PropertySymbol symbol)
        {
            var exposed = symbol as ElementPropertySymbol;
            if (exposed != null)
            {
                return !Equals(exposed.GetValue(this), symbol.GetDefaultValue(this));
            }
            return _storedValues.ContainsKey(symbol);
        }

        /// <inheritdoc />
        public virtual bool TrySetValue(PropertySymbol symbol, object value)
        {
            var exposed = symbol as ElementPropertySymbol;
            if (exposed != null)
            {
                exposed.SetValue(this, value);
                return true;
            }
            if (symbol.GetSupportsAttachment(this) && !(symbol.OwningType?.IsInstanceOfType(this) ?? false))
            {
                return false;
            }
            object oldValue;
            var wasSet = _storedValues.TryGetValue(symbol, out oldValue);
            if (wasSet && Equals(oldValue, value))
            {
                return true;
            }
            _storedValues[symbol] = value;
            if ((symbol.GetMetadata(this).Attributes & PropertySymbolAttributes.NotUndoable) != 0)
            {
                TransactionRecruiter.EnlistPropertyChanged(this, symbol.Name);
                return true;
            }
            TransactionRecruiter.EnlistPropertyItem(this, symbol.Name, oldValue, value, (v, reason) => RestoreStoredValue(symbol, v, reason == TransactionItemCallbackReason.Redo || wasSet));
            return true;
        }

        /// <inheritdoc />
        public virtual bool TryGetValue(PropertySymbol symbol, out object value)
        {
            var exposed = symbol as ElementPropertySymbol;
            if (exposed != null)
            {
                value = exposed.GetValue(this);
                return true;
            }
            return _storedValues.TryGetValue(symbol, out value);
        }

        /// <inheritdoc />
        public virtual void ClearValue(PropertySymbol symbol)
        {
            var exposed = symbol as ElementPropertySymbol;
            if (exposed != null)
            {
                exposed.SetValue(this, symbol.GetDefaultValue(this));
                return;
            }
            object oldValue;
            if (_storedValues.TryGetValue(symbol, out oldValue))
            {
                _storedValues.Remove(symbol);
                TransactionRecruiter.EnlistPropertyItem(this, symbol.Name, oldValue, null, (v, reason) => RestoreStoredValue(symbol, v, reason != TransactionItemCallbackReason.Redo));
            }
        }

        /// <inheritdoc />
        public IEnumerable<KeyValuePair<PropertySymbol, object>> MatchingPropertyValues(PropertySymbolAttributes matchingAttributes, bool onlySetProperties)
        {
            var values = onlySetProperties ? AllSetPropertyValues : AllPropertyValues;
            return values.Where(pair => (pair.Key.GetMetadata(this).Attributes & matchingAttributes) == matchingAttributes).ToList();
        }

        /// <inheritdoc />
        public PropertySymbol GetSymbolForParsing(XName symbolName)
        {
            return SerializableSymbols.FirstOrDefault(symbol => symbol.FullyQualifiedName == symbolName)
                ?? _storedValues.Keys.FirstOrDefault(symbol => symbol.FullyQualifiedName == symbolName);
        }

        /// <summary>
        /// Gets the property symbol of the element that has the given name (the identifier a binding of that property
        /// uses), or null when the element has none.
        /// </summary>
        /// <param name="propertyName">The name of the property.</param>
        /// <returns>The symbol, or null.</returns>
        public PropertySymbol GetIdentifier(string propertyName)
        {
            return GetSymbolsOfType(GetType()).FirstOrDefault(symbol => symbol.Name == propertyName)
                ?? SerializableSymbols.FirstOrDefault(symbol => symbol.Name == propertyName)
                ?? _storedValues.Keys.FirstOrDefault(symbol => symbol.Name == propertyName);
        }

        /// <inheritdoc />
        public IEnumerable<PropertySymbol> GetDefinedSymbolsForType(Type type)
        {
            return GetSymbolsOfType(type);
        }

        /// <summary>
        /// Raises <see cref="PropertyChanged"/> for a property, once its change is complete.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        public void RaisePropertyChanged(string propertyName)
        {
            NotifyPropertyChanged(propertyName);
        }

        /// <summary>
        /// Initializes a new element from how it is created.
        /// </summary>
        /// <param name="info">How the element is created.</param>
        protected virtual void Init(IElementCreateInfo info)
        {
        }

        /// <summary>
        /// Initializes a new element from how it is created (the name the element factories call; it runs
        /// <see cref="Init"/>).
        /// </summary>
        /// <param name="info">How the element is created.</param>
        protected virtual void Initialize(IElementCreateInfo info)
        {
            // The host the element is created with serves it until it joins a tree (its children are created with it).
            _host = info?.Host ?? _host;
            Init(info);
        }

        /// <summary>
        /// Called the first time the element is attached to a tree with services, before
        /// <see cref="InitializationComplete"/>.
        /// </summary>
        protected virtual void OnFirstAttach()
        {
        }

        /// <summary>
        /// Fills the rules the element gives its model; the transaction manager runs them when a transaction that
        /// changed the element's tree commits. Asked once per element.
        /// </summary>
        /// <param name="rules">The rules.</param>
        protected virtual void CreateBatchRules(ICollection<ModelBatchRule> rules)
        {
        }

        /// <summary>
        /// Gets the rules the element gives its model (<see cref="CreateBatchRules"/>), and for a definition the rules
        /// its host's factories make for its type (<see cref="BatchRuleFactory"/>, once it has a host).
        /// </summary>
        internal IReadOnlyList<ModelBatchRule> BatchRules
        {
            get
            {
                if (_batchRules == null)
                {
                    var rules = new List<ModelBatchRule>();
                    CreateBatchRules(rules);
                    _batchRules = rules;
                }
                if (!_factoryBatchRulesAdded && this is Definition definition && Host != null)
                {
                    _factoryBatchRulesAdded = true;
                    _batchRules = _batchRules.Concat(BatchRuleFactory.CreateRules(definition)).ToList();
                }
                return _batchRules;
            }
        }

        /// <summary>
        /// Gets the rules the element's model runs (<see cref="BatchRules"/>): the conversion finds its own rule on a
        /// converted VI among them.
        /// </summary>
        public IReadOnlyList<ModelBatchRule> ActiveBatchRules => BatchRules;

        private IReadOnlyList<ModelBatchRule> _batchRules;
        private bool _factoryBatchRulesAdded;

        /// <summary>
        /// Inserts a component among the components of a type: at the place of the component of that type that now has
        /// the index, or after the last of them for an index of -1 or past their end (at the end when there are none).
        /// </summary>
        /// <typeparam name="T">The type.</typeparam>
        /// <param name="index">The index among the components of the type.</param>
        /// <param name="component">The component.</param>
        protected void InsertComponentOfType<T>(int index, Element component) where T : class
        {
            var ofType = Components.Where(element => element is T).ToList();
            int at;
            if (index >= 0 && index < ofType.Count)
            {
                at = ComponentsForModify.IndexOf(ofType[index]);
            }
            else
            {
                at = ofType.Count == 0 ? ComponentsForModify.Count : ComponentsForModify.IndexOf(ofType[ofType.Count - 1]) + 1;
            }
            InsertComponent(at, component);
        }

        /// <summary>
        /// Inserts a component among the components of its own type (<see cref="InsertComponentOfType{T}(int, Element)"/>, the
        /// type read from the component: 351's array posers insert their index terminals so).
        /// </summary>
        /// <typeparam name="T">The type of the component.</typeparam>
        /// <param name="index">The index among the components of the type.</param>
        /// <param name="component">The component.</param>
        protected void InsertComponentOfType<T>(int index, T component) where T : Element
        {
            InsertComponentOfType<T>(index, (Element)component);
        }

        /// <summary>
        /// Exposes a property that any element may carry (an attached property), stored on the element that it is set
        /// on and serialized with it; setting it is recorded in the open transaction.
        /// </summary>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="serializer">Writes and reads the values.</param>
        /// <param name="changedCallback">Called when the value changes, or null.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="valueType">The type of the values.</param>
        /// <param name="attributes">The attributes of the symbol.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeEnlistedAttachedProperty(XName name, IElementPropertySerializer serializer, PropertyChangedCallback changedCallback, object defaultValue, Type valueType, PropertySymbolAttributes attributes)
        {
            return new SerializablePropertySymbol(name, changedCallback, defaultValue, valueType, typeof(Element), attributes | PropertySymbolAttributes.Attached, serializer, name.LocalName);
        }

        /// <summary>
        /// Exposes an attached property whose changes are recorded in the open transaction, with no change callback of
        /// its own.
        /// </summary>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="serializer">Writes and reads the values.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="valueType">The type of the values.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeEnlistedAttachedProperty(XName name, IElementPropertySerializer serializer, object defaultValue, Type valueType)
        {
            return ExposeEnlistedAttachedProperty(name, serializer, EnlistAttachedPropertyChanged, defaultValue, valueType, PropertySymbolAttributes.IsEnlisted);
        }

        /// <summary>
        /// Exposes an attached property whose changes are recorded in the open transaction, with the given attributes
        /// (such as <see cref="PropertySymbolAttributes.NotUndoable"/>).
        /// </summary>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="serializer">Writes and reads the values.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="valueType">The type of the values.</param>
        /// <param name="attributes">The attributes of the symbol.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeEnlistedAttachedProperty(XName name, IElementPropertySerializer serializer, object defaultValue, Type valueType, PropertySymbolAttributes attributes)
        {
            return ExposeEnlistedAttachedProperty(name, serializer, EnlistAttachedPropertyChanged, defaultValue, valueType, attributes | PropertySymbolAttributes.IsEnlisted);
        }

        /// <summary>
        /// Exposes an attached property whose changes are only told to the element's observers (enlisted as a change of
        /// the element when the transaction ends), as a value the model works out and does not keep in its undo history.
        /// </summary>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="serializer">Writes and reads the values, or null.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="valueType">The type of the values.</param>
        /// <param name="attributes">The attributes of the symbol.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeNotificationOnlyEnlistedAttachedProperty(XName name, IElementPropertySerializer serializer, object defaultValue, Type valueType, PropertySymbolAttributes attributes)
        {
            return ExposeEnlistedAttachedProperty(name, serializer, EnlistAttachedPropertyChanged, defaultValue, valueType, attributes);
        }

        /// <summary>
        /// Exposes an attached property whose changes are only told (not recorded as values), with no further attributes
        /// (259's disabled package references of a project).
        /// </summary>
        /// <param name="name">The name of the property.</param>
        /// <param name="serializer">The serializer of its value.</param>
        /// <param name="defaultValue">Its default value.</param>
        /// <param name="valueType">The type of its value.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeNotificationOnlyEnlistedAttachedProperty(XName name, IElementPropertySerializer serializer, object defaultValue, Type valueType)
        {
            return ExposeNotificationOnlyEnlistedAttachedProperty(name, serializer, defaultValue, valueType, PropertySymbolAttributes.None);
        }

        /// <summary>
        /// Exposes a property that any element may carry (an attached property), stored on the element it is set on;
        /// its changes are not recorded in a transaction.
        /// </summary>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="serializer">Writes and reads the values.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="valueType">The type of the values.</param>
        /// <param name="attributes">The attributes of the symbol.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeAttachedProperty(XName name, IElementPropertySerializer serializer, object defaultValue, Type valueType, PropertySymbolAttributes attributes)
        {
            return new SerializablePropertySymbol(name, null, defaultValue, valueType, typeof(Element), attributes | PropertySymbolAttributes.Attached, serializer, name.LocalName);
        }

        /// <summary>
        /// Exposes a CLR property of an element type that is written only when changes are propagated to a linked copy
        /// of the content (or merged), not when the model is saved: reading it back there runs the setter.
        /// </summary>
        /// <typeparam name="T">The element type.</typeparam>
        /// <param name="name">The XML name of the property.</param>
        /// <param name="getter">Reads the property.</param>
        /// <param name="setter">Writes the property.</param>
        /// <param name="serializer">Writes and reads the values.</param>
        /// <param name="defaultValue">The default value, which is not written.</param>
        /// <returns>The symbol.</returns>
        public static PropertySymbol ExposeStaticPropertyForLinkedContextPropagation<T>(string name, Func<T, object> getter, Action<T, object> setter, IElementPropertySerializer serializer, object defaultValue)
            where T : Element
        {
            return ExposeStaticProperty(name, getter, setter, serializer, defaultValue, PropertySymbolAttributes.ForMergeOnly);
        }

        /// <summary>
        /// The change callback of enlisted attached properties: records in the open transaction that the property of the
        /// element changed, so that the element's observers are told when the transaction ends.
        /// </summary>
        /// <param name="target">The element.</param>
        /// <param name="e">The change.</param>
        public static void EnlistAttachedPropertyChanged(object target, PropertySymbolChangedEventArgs e)
        {
            var element = target as Element;
            element?.TransactionRecruiter.EnlistPropertyChanged(element, e.Property.Name);
        }

        /// <summary>
        /// Attaches the element to the services of its tree.
        /// </summary>
        /// <param name="contentServices">The services.</param>
        protected virtual void Attach(IElementServices contentServices)
        {
        }

        /// <summary>
        /// Called when the element is being removed from its tree.
        /// </summary>
        protected internal virtual void OnDetaching()
        {
        }

        /// <summary>
        /// Called when the element was removed from the tree whose services are given.
        /// </summary>
        /// <param name="contentServices">The services of the tree it left.</param>
        protected internal virtual void OnDetached(IElementServices contentServices)
        {
        }

        /// <summary>
        /// Called on the elements of a source file once the file finished loading in the background.
        /// </summary>
        protected internal virtual void OnSourceFileBackgroundLoadComplete()
        {
        }

        /// <summary>
        /// Called when the element and its components are created and attached.
        /// </summary>
        protected internal virtual void InitializationComplete()
        {
        }

        /// <summary>
        /// Called after a component was added.
        /// </summary>
        /// <param name="component">The component.</param>
        protected internal virtual void ComponentAdded(Element component)
        {
            OnComponentInserted(component);
        }

        /// <summary>
        /// Called after a component was removed.
        /// </summary>
        /// <param name="component">The component.</param>
        protected internal virtual void ComponentRemoved(Element component)
        {
            OnComponentRemoved(component);
        }

        /// <summary>
        /// Makes this element the root of a tree with its own transaction manager.
        /// </summary>
        /// <param name="transactionManager">The manager.</param>
        protected void SetTransactionManager(ITransactionManager transactionManager)
        {
            _transactionManager = transactionManager;
        }

        /// <summary>
        /// Sets the services of a root element and attaches its tree.
        /// </summary>
        /// <param name="services">The services.</param>
        protected void SetElementServices(IElementServices services)
        {
            _elementServices = services;
            if (services != null)
            {
                AttachTree(services);
            }
        }

        /// <summary>
        /// Raises <see cref="PropertyChanged"/>.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Sets the owner of a component as its owner's component collection changes.
        /// </summary>
        /// <param name="newOwner">The owner, or null.</param>
        internal void SetOwner(Element newOwner)
        {
            if (Owner == newOwner)
            {
                return;
            }
            var oldServices = ElementServices;
            if (Owner != null && oldServices != null)
            {
                DetachTree(oldServices);
            }
            Owner = newOwner;
            var newServices = ElementServices;
            if (newServices != null)
            {
                AttachTree(newServices);
            }
        }

        /// <summary>
        /// Gets the components as the collection that owns them; elements without one cannot own components.
        /// </summary>
        private OwnerComponentCollection OwnedComponents
        {
            get
            {
                var components = Components as OwnerComponentCollection;
                if (components == null)
                {
                    throw new InvalidOperationException(GetType().Name + " cannot own components.");
                }
                return components;
            }
        }

        private void RestoreStoredValue(PropertySymbol symbol, object value, bool set)
        {
            if (set)
            {
                _storedValues[symbol] = value;
            }
            else
            {
                _storedValues.Remove(symbol);
            }
        }

        private void AttachTree(IElementServices services)
        {
            State = ElementState.Attached;
            OnAttachingToTree(services);
            Attach(services);
            (this as IQualifiedSource)?.Dependencies.Attach(services.Scope?.Linker);
            foreach (var component in Components.ToList())
            {
                // A component of a computed list (a node's own terminals) is owned by the element that lists it.
                component.Owner = component.Owner ?? this;
                component.AttachTree(services);
            }
            // The first time the element and its components are attached, its initialization is complete.
            if (!_initializationCompleted)
            {
                _initializationCompleted = true;
                OnFirstAttach();
                InitializationComplete();
            }
        }

        private bool _initializationCompleted;

        private void DetachTree(IElementServices services)
        {
            State = ElementState.Detaching;
            foreach (var component in Components.ToList())
            {
                component.DetachTree(services);
            }
            OnDetaching();
            OnDetachingFromTree(services);
            (this as IQualifiedSource)?.Dependencies.Detach();
            State = ElementState.Detached;
            OnDetached(services);
        }

        /// <summary>
        /// Called as the element joins a tree, before <see cref="Attach"/>.
        /// </summary>
        /// <param name="services">The services of the tree.</param>
        private protected virtual void OnAttachingToTree(IElementServices services)
        {
        }

        /// <summary>
        /// Called as the element leaves a tree, after <see cref="OnDetaching"/>.
        /// </summary>
        /// <param name="services">The services of the tree.</param>
        private protected virtual void OnDetachingFromTree(IElementServices services)
        {
        }

        private static IReadOnlyList<SerializablePropertySymbol> GetSymbolsOfType(Type type)
        {
            lock (_symbolsByType)
            {
                IReadOnlyList<SerializablePropertySymbol> symbols;
                if (!_symbolsByType.TryGetValue(type, out symbols))
                {
                    var list = new List<SerializablePropertySymbol>();
                    for (var current = type; current != null && current != typeof(object); current = current.BaseType)
                    {
                        foreach (var field in current.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.DeclaredOnly))
                        {
                            if (typeof(SerializablePropertySymbol).IsAssignableFrom(field.FieldType) || typeof(PropertySymbol).IsAssignableFrom(field.FieldType))
                            {
                                var symbol = field.GetValue(null) as SerializablePropertySymbol;
                                if (symbol != null && !list.Contains(symbol))
                                {
                                    list.Add(symbol);
                                }
                            }
                        }
                    }
                    symbols = list;
                    _symbolsByType[type] = symbols;
                }
                return symbols;
            }
        }
    }
}
