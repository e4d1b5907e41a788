using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The base of every model element: its owner and components, the change notification of its properties, the
    /// services of its tree and the transaction manager its changes are recorded by.
    /// </summary>
    public abstract class Element : INotifyPropertyChanged, IQueryService
    {
        private readonly List<Element> _components = new List<Element>();
        private IElementServices _elementServices;

        /// <inheritdoc />
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the element that owns this one, or null for a root.
        /// </summary>
        public Element Owner { get; private set; }

        /// <summary>
        /// Gets the owned components, in order.
        /// </summary>
        public virtual IEnumerable<Element> Components => _components;

        /// <summary>
        /// Gets the XML name the element is stored under.
        /// </summary>
        public virtual XName XmlElementName => XName.Get(GetType().Name, Constants.Namespace);

        /// <summary>
        /// Gets the services of the element tree (its file, its host), or null while the element is not attached.
        /// </summary>
        public IElementServices ElementServices => _elementServices ?? Owner?.ElementServices;

        /// <summary>
        /// Gets the composition host of the element tree, or null.
        /// </summary>
        public ICompositionHost Host => ElementServices?.Host;

        /// <summary>
        /// Gets the transaction manager that records the changes of the element tree, or null.
        /// </summary>
        public virtual ITransactionManager TransactionManager => Owner?.TransactionManager;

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
        /// Gets a value indicating whether the element keeps an identifier that is unique within its definition.
        /// </summary>
        protected internal virtual bool UsesUniqueIdentifier => false;

        /// <summary>
        /// Adds a component at the end.
        /// </summary>
        /// <param name="component">The component.</param>
        public void AddComponent(Element component)
        {
            InsertComponent(_components.Count, component);
        }

        /// <summary>
        /// Inserts a component.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="component">The component.</param>
        public virtual void InsertComponent(int index, Element component)
        {
            component.Owner?.RemoveComponent(component);
            _components.Insert(index, component);
            component.Owner = this;
            var services = ElementServices;
            if (services != null)
            {
                component.AttachTree(services);
            }
        }

        /// <summary>
        /// Removes a component.
        /// </summary>
        /// <param name="component">The component.</param>
        /// <returns>Whether it was a component of this element.</returns>
        public virtual bool RemoveComponent(Element component)
        {
            if (!_components.Contains(component))
            {
                return false;
            }
            var services = component.ElementServices;
            component.OnDetaching();
            _components.Remove(component);
            component.Owner = null;
            if (services != null)
            {
                component.OnDetached(services);
            }
            return true;
        }

        /// <summary>
        /// Gets the element and its descendants, breadth first.
        /// </summary>
        /// <returns>The elements.</returns>
        public IEnumerable<Element> GetDescendantsBreadthFirst()
        {
            var queue = new Queue<Element>(Components);
            while (queue.Count > 0)
            {
                var element = queue.Dequeue();
                yield return element;
                foreach (var component in element.Components)
                {
                    queue.Enqueue(component);
                }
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
        /// Queries the services of the element: the element itself where it implements <typeparamref name="T"/>.
        /// </summary>
        /// <typeparam name="T">The service type.</typeparam>
        /// <returns>The services.</returns>
        public virtual QueryResult<T> QueryService<T>() where T : class
        {
            var self = this as T;
            return self != null ? new QueryResult<T>(self) : new QueryResult<T>(Enumerable.Empty<object>());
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
        /// Initializes a new element from how it is created.
        /// </summary>
        /// <param name="info">How the element is created.</param>
        protected virtual void Init(IElementCreateInfo info)
        {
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
        /// Called when the element and its components are created and attached.
        /// </summary>
        protected internal virtual void InitializationComplete()
        {
        }

        /// <summary>
        /// Sets the services of a root element and attaches its tree.
        /// </summary>
        /// <param name="services">The services.</param>
        protected void SetElementServices(IElementServices services)
        {
            _elementServices = services;
            AttachTree(services);
        }

        /// <summary>
        /// Raises <see cref="PropertyChanged"/>.
        /// </summary>
        /// <param name="propertyName">The property name.</param>
        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        private void AttachTree(IElementServices services)
        {
            Attach(services);
            foreach (var component in _components)
            {
                component.AttachTree(services);
            }
        }
    }
}
