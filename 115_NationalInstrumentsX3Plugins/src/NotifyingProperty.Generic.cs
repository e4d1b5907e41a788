/*
 * Holds one typed value, raises change notifications when it is set, and can also forward changes
 * from the value itself. SetCore decides whether a set is a real change, raises PropertyChanging
 * if asked, swaps the subscriptions from the old value to the new one when Observe is set, then
 * raises PropertyChanged and the typed event. Subscribe walks a value that notifies, each
 * notifying item of an enumerable value, and a collection's change event. Each watched child is
 * recorded in childPropertyNames, so OnChildChanged can turn a child's change into a change of
 * this property.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;

namespace NationalInstruments.X3.Plugins
{
    /// <summary>
    /// Typed change event that carries both the old and the new value.
    /// </summary>
    public delegate void NotifyingPropertyChangedEvent<T>(object sender, NotifyingPropertyChangedArgs<T> args);

    /// <summary>
    /// A thin wrapper around a C# property to provide consistent notifications.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class NotifyingProperty<T> : NotifyingProperty
    {
        /// <summary>
        /// Stays default(T) until the first set that counts as a change, so Get returns default(T)
        /// before that.
        /// </summary>
        protected T Value;
        /// <summary>
        /// Only becomes true inside SetCore. A first Set of default(T) compares equal to the
        /// initial Value and returns early, so it stays false unless AlwaysNotifyOnSet is given.
        /// </summary>
        protected bool HasValue;

        /// <summary>
        /// Raised last in SetCore, after the untyped PropertyChanged notification.
        /// </summary>
        public event NotifyingPropertyChangedEvent<T> NotifyingPropertyChanged;

        /// <summary>
        /// The constructor used by <see cref="NotifyingChangesBase{TTypeAs}" /> to created properties.
        /// </summary>
        /// <param name="name"></param>
        public NotifyingProperty(string name)
        {
            this.Name = name;
            this.Type = typeof (T);
        }

        #region Notifications

        /// <summary>
        /// Maps each watched child to the property names it affects. Keys are held strongly, and
        /// the weak subscription is made only when a key is first added, so a child is never
        /// subscribed twice.
        /// </summary>
        private readonly Dictionary<object, HashSet<string>> childPropertyNames = new Dictionary<object, HashSet<string>>();

        /// <summary>
        /// A null child matches none of the three casts and is ignored. An object that both
        /// notifies and is enumerable gets watched itself and also has each of its items watched.
        /// </summary>
        protected virtual void Subscribe(object child, string propertyName)
        {
            var collectionChanged = child as INotifyCollectionChanged;
            var enumerable = child as IEnumerable;
            var notify = child as INotifyPropertyChanged;
            if(notify != null)
            {
                SubscribeLeafChild(notify, propertyName);
            }

            if (enumerable != null)
            {
                foreach (var item in enumerable.OfType<INotifyPropertyChanged>().Where(o => o != null))
                {
                    SubscribeLeafChild(item, propertyName);
                }
            }

            if (collectionChanged != null)
            {
                collectionChanged.CollectionChanged += OnChildCollectionChanged;                
            }
        }

        /// <summary>
        /// The names set absorbs repeats, so subscribing the same child and name twice still needs
        /// only one unsubscribe.
        /// </summary>
        private void SubscribeLeafChild(INotifyPropertyChanged child, string propertyName)
        {
            HashSet<string> names;
            if(!childPropertyNames.TryGetValue(child, out names))
            {
                childPropertyNames.Add(child, names = new HashSet<string>());
                child.SubscribeWeak(OnChildChanged);
            }
            names.Add(propertyName);
        }

        protected virtual void Unsubscribe(object child, string propertyName)
        {
            var collectionChanged = child as INotifyCollectionChanged;
            var enumerable = child as IEnumerable;
            var notify = child as INotifyPropertyChanged;
            if(notify != null)
            {
                UnsubscribeLeafChild(notify, propertyName);
            }

            if(enumerable != null)
            {
                foreach (var item in enumerable.OfType<INotifyPropertyChanged>().Where(o => o != null))
                {
                    UnsubscribeLeafChild(item, propertyName);
                }
            }

            if(collectionChanged != null)
            {
                collectionChanged.CollectionChanged -= OnChildCollectionChanged;
            }
        }

        /// <summary>
        /// Only removes the name. The dictionary entry and the weak handler stay, so later changes
        /// from that child reach OnChildChanged with an empty set and raise nothing.
        /// </summary>
        private void UnsubscribeLeafChild(INotifyPropertyChanged child, string propertyName)
        {
            HashSet<string> names;
            if (childPropertyNames.TryGetValue(child, out names))
            {
                names.Remove(propertyName);
            }
        }

        /// <summary>
        /// Keeps item subscriptions in step with add, remove and replace; the collection's own
        /// handler is left as it is.
        /// </summary>
        protected virtual void OnChildCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Elements in the old collection no longer get notifications.
            if (e.OldItems != null)
            {
                foreach (var notify in e.OldItems.OfType<INotifyPropertyChanged>().Where(o => o != null))
                {
                    UnsubscribeLeafChild(notify, this.Name);
                }
            }

            // Elements in the new collection may have notifications.
            if (e.NewItems != null)
            {
                foreach (var notify in e.NewItems.OfType<INotifyPropertyChanged>().Where(o => o != null))
                {
                    SubscribeLeafChild(notify, this.Name);
                }
            }            
        }

        /// <summary>
        /// Raises this property's own notification once per recorded name. For example, a child
        /// recorded under two names raises two notifications for each of its changes.
        /// </summary>
        protected virtual void OnChildChanged(object sender, PropertyChangedEventArgs e)
        {
            var notifyPropertyNames = childPropertyNames[sender];

            foreach (var name in notifyPropertyNames)
            {
                OnPropertyChanged();
            }
        }

        #endregion

        protected virtual void OnNotifyingPropertyChanged(T oldVal, T newVal)
        {
            if(NotifyingPropertyChanged != null)
                NotifyingPropertyChanged(this, new NotifyingPropertyChangedArgs<T>(oldVal, newVal));
        }

        #region Overrides

        /// <summary>
        /// The cast throws if newVal is not a T, or if it is null and T is a value type.
        /// </summary>
        public override void Set(object newVal, PropertySetOptions? setOptions)
        {
            this.SetCore((T)newVal, setOptions);
        }

        protected virtual void SetCore(T newVal, PropertySetOptions? setOptions)
        {
            // Example: with AggregateChanges, replacing a list {1,2} with a new list {1,2}
            // compares the items, finds them equal and returns without notifying. Without the
            // flag, object.Equals compares the two list instances.
            var options = setOptions ?? DefaultSetOptions;

            var oldVal = Value;
            if(!options.HasFlag(PropertySetOptions.AlwaysNotifyOnSet) //comparing two Files always returns false, regardless of contents                                                                                                   
                && (options.HasFlag(PropertySetOptions.AggregateChanges) && oldVal is IEnumerable && newVal is IEnumerable
                    ? ((IEnumerable)oldVal).Cast<object>().SequenceEqual(((IEnumerable)newVal).Cast<object>())
                    : object.Equals(oldVal, newVal)))
            {
                return;
            }
            // PropertyChanging is raised before anything is stored, so its listeners still see the
            // old value.
            if (options.HasFlag(PropertySetOptions.EnableChangingEvents))
            {
                OnPropertyChanging();
            }
            // Unsubscribing must come before Value is replaced, because it works on the old value
            // that is still in hand.
            if (options.HasFlag(PropertySetOptions.Observe))
            {
                Unsubscribe(oldVal, this.Name);
            }
            Value = newVal;
            this.HasValue = true;
            if (options.HasFlag(PropertySetOptions.Observe))
            {
                Subscribe(newVal, this.Name);
            }
            OnPropertyChanged();
            this.OnNotifyingPropertyChanged(oldVal, newVal);
        }

        public override object Get(PropertyGetOptions? getOptions)
        {
            return GetCore(getOptions);
        }

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <param name="getOptions">The get options.</param>
        /// <returns></returns>
        protected virtual T GetCore(PropertyGetOptions? getOptions)
        {
            var options = getOptions ?? DefaultGetOptions;

            // Without ThrowIfNotSet, a property that was never set returns default(T) instead of
            // failing.
            if (options.HasFlag(PropertyGetOptions.ThrowIfNotSet) && !HasValue)
            {
                throw new ArgumentException(
                    string.Format(
                        "Specified property '{0}' does not have a value.",
                        Name),
                    "propertyExpression");
            }
            return Value;
        }

        protected virtual PropertyGetOptions DefaultGetOptions
        {
            get { return PropertyGetOptions.None; }
        }

        protected virtual PropertySetOptions DefaultSetOptions
        {
            get { return PropertySetOptions.None; }
        }

        #endregion
    }
}
