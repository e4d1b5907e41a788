/*
 * Base class that keeps property values in NotifyingProperty stores, keyed by the member name
 * taken from a lambda. It relays the stores' events as its own PropertyChanged and
 * PropertyChanging. The first Get or Set for a name creates a store through the overridable
 * OnCreateProperty, registers it and subscribes to it; later calls reuse that store. A subclass
 * accessor can be written as Get(() => this.X) and Set(() => this.X, value).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.ComponentModel;
using System.Reflection;

namespace NationalInstruments.X3.Plugins
{
    public abstract class NotifyingChangesBase : INotifyPropertyChanged, INotifyPropertyChanging
    {
        /// <summary>
        /// One store per property name, filled lazily; in this class only
        /// CreatePropertyAndSubscribe adds entries.
        /// </summary>
        protected Dictionary<string, NotifyingProperty> NotifyingProperties;

        protected NotifyingChangesBase()
        {
            Initialize();
        }

        private void Initialize()
        {
            this.NotifyingProperties = new Dictionary<string, NotifyingProperty>();
        }

        /// <summary>
        /// The lambda body must be a plain member access, such as () =&gt; this.Title, or the cast
        /// throws. Its member name becomes the key.
        /// </summary>
        public virtual T Get<T>(Expression<Func<T>> propertyExpression, PropertyGetOptions? options = null)
        {
            var property = ((MemberExpression)propertyExpression.Body).Member.Name;

            if (this.NotifyingProperties.ContainsKey(property))
            {
                // Options pass unchanged to the store, whose implementation decides what they
                // mean.
                return (T)NotifyingProperties[property].Get(options);
            }

            //else create the proeprty
            var prop = CreatePropertyAndSubscribe<T>(property);

            return (T)prop.Get(options);
        }

        /// <summary>
        /// Same key rule as Get; the first Set creates the store and writes the value, so no
        /// separate registration is needed.
        /// </summary>
        public virtual void Set<T>(Expression<Func<T>> propertyExpression, T value, PropertySetOptions? options = null)
        {
            var propertyName = ((MemberExpression)propertyExpression.Body).Member.Name;

            //notifying property exists
            if (this.NotifyingProperties.ContainsKey(propertyName))
            {
                NotifyingProperties[propertyName].Set(value, options);
                return;
            }

            //else create the proeprty
            var prop = this.CreatePropertyAndSubscribe<T>(propertyName);
            prop.Set(value, options);
        }

        private NotifyingProperty CreatePropertyAndSubscribe<T>(string propertyName)
        {
            var notifyingProperty = OnCreateProperty<T>(propertyName);
            this.NotifyingProperties.Add(propertyName, notifyingProperty);
            // Store change events come back through OnChanged and are raised again on this object
            // under the store's name. For example, a store named Title reaches this object's
            // listeners as "Title".
            notifyingProperty.SubscribeWeak(this.OnChanged);
            notifyingProperty.PropertyChanging += (sender, e) => this.OnPropertyChanging(e.PropertyName);

            return notifyingProperty;
        }

        /// <summary>
        /// Override to supply another store type; relayed events use the returned store's Name, so
        /// it should equal propertyName.
        /// </summary>
        protected virtual NotifyingProperty OnCreateProperty<T>(string propertyName)
        {
            return new NotifyingProperty<T>(propertyName);
        }

        public virtual void OnChanged(object sender, PropertyChangedEventArgs e)
        {
            this.OnPropertyChanged(e.PropertyName);
        }

        /// <summary>
        /// Reflects only over public fields whose declared type is exactly NotifyingProperty.
        /// Fields typed NotifyingProperty&lt;T&gt; and the lazily created stores are not included.
        /// declaredOnly limits the search to the runtime type's own fields.
        /// </summary>
        public IEnumerable<NotifyingProperty> GetNotifyingProperties(bool declaredOnly = false)
        {
            var type = this.GetType();
            var fields = declaredOnly
                ? type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly)
                : type.GetFields(); 
            return fields.Where(f => f.FieldType == typeof(NotifyingProperty)).Select(f => f.GetValue(this) as NotifyingProperty).ToArray();
        }

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Occurs before a stored property that raises changing events (EnableChangingEvents) changes.
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        protected virtual void OnPropertyChanging(string propertyName)
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
            }
        }

        protected virtual void OnPropertyChanged<T>(Expression<Func<T>> propertyExpression)
        {
            var propertyName = ((MemberExpression)propertyExpression.Body).Member.Name;
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
