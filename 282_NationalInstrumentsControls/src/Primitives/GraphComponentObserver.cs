// Written new: declared nowhere in the tree; the plot and scale observers (PlotObserverBase, ScaleObserverBase and
// those built on them) derive from it and call these members.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using NationalInstruments.Controls.Internal;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Observes a component of a graph (a plot or a scale): the changes of the named component properties, of the
    /// observer's own properties and the events it forwards are raised as one <see cref="Change"/> event.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class GraphComponentObserver<TComponent> : IGraphComponentObserver
        where TComponent : class
    {
        private readonly string[] _componentProperties;
        private readonly List<DependencyPropertyListener> _listeners = new List<DependencyPropertyListener>();
        private TComponent _component;
        private bool _isValid;

        /// <summary>
        /// Initializes a new instance of <see cref="GraphComponentObserver{TComponent}"/>.
        /// </summary>
        /// <param name="parent">The graph that holds the <paramref name="component"/>.</param>
        /// <param name="component">The observed component.</param>
        /// <param name="componentProperties">The component's observable properties.</param>
        protected GraphComponentObserver(IGraph parent, TComponent component, params string[] componentProperties)
        {
            GraphParent = parent;
            _componentProperties = componentProperties ?? new string[0];
            _component = component;
            _isValid = component != null;
            Listen(component);
        }

        /// <summary>
        /// Gets the parent graph associated with the observer object.
        /// </summary>
        public IGraph GraphParent { get; }

        /// <summary>
        /// Gets whether the observer is in a valid state.
        /// </summary>
        public bool IsValid
        {
            get { return _isValid; }
            protected set
            {
                if (_isValid != value)
                {
                    _isValid = value;
                    OnObserverPropertyChanged("IsValid", !value, value);
                }
            }
        }

        /// <summary>
        /// Occurs when a component property, an observer property, or a forwarded event changes.
        /// </summary>
        public event EventHandler<ObservedChangeEventArgs> Change;

        /// <summary>
        /// Gets or sets the observed component.
        /// </summary>
        protected TComponent Component
        {
            get { return _component; }
            set
            {
                var oldValue = _component;
                if (ReferenceEquals(oldValue, value))
                {
                    return;
                }

                Unlisten();
                _component = value;
                Listen(value);
                OnComponentChanged(oldValue, value);
            }
        }

        /// <summary>
        /// Called when the observed component is replaced.
        /// </summary>
        protected virtual void OnComponentChanged(TComponent oldValue, TComponent newValue)
        {
        }

        /// <summary>
        /// Called when an observed property of the component changes; raises <see cref="Change"/>.
        /// </summary>
        protected virtual void OnComponentPropertyChanged(string propertyName, object oldValue, object newValue)
        {
            RaiseChange(new ObservedChangeEventArgs(propertyName, oldValue, newValue, false));
        }

        /// <summary>
        /// Raises <see cref="Change"/> for a property of the observer itself.
        /// </summary>
        protected void OnObserverPropertyChanged(string propertyName, object oldValue, object newValue)
        {
            RaiseChange(new ObservedChangeEventArgs(propertyName, oldValue, newValue, true));
        }

        /// <summary>
        /// Raises <see cref="Change"/> for an event that the observer forwards.
        /// </summary>
        protected void OnEvent(string memberName, EventArgs e)
        {
            RaiseChange(new ObservedChangeEventArgs(memberName, e ?? EventArgs.Empty));
        }

        /// <summary>
        /// Raises <see cref="Change"/> with a change that the observer passes on (an aggregating observer forwards the
        /// changes of the observer it stands for).
        /// </summary>
        protected void OnChange(ObservedChangeEventArgs e)
        {
            RaiseChange(e);
        }

        /// <summary>
        /// Returns a string that names the observer and its component.
        /// </summary>
        public override string ToString()
        {
            return GetType().Name + ": " + _component;
        }

        private void RaiseChange(ObservedChangeEventArgs e)
        {
            Change?.Invoke(this, e);
        }

        private void Listen(TComponent component)
        {
            var source = component as DependencyObject;
            if (source == null)
            {
                return;
            }

            foreach (var propertyName in _componentProperties)
            {
                var listener = new DependencyPropertyListener(source, propertyName);
                listener.Changed += OnListenerChanged;
                _listeners.Add(listener);
            }
        }

        private void Unlisten()
        {
            foreach (var listener in _listeners)
            {
                listener.Changed -= OnListenerChanged;
            }

            _listeners.Clear();
        }

        private void OnListenerChanged(object sender, DependencyPropertyListenerChangedEventArgs e)
        {
            OnComponentPropertyChanged(e.PropertyName, e.OldValue, e.NewValue);
        }
    }
}
