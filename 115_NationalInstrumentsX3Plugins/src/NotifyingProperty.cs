/*
 * Event plumbing for one observable value. NotifyingProperty exposes untyped Get and Set and
 * raises PropertyChanging and PropertyChanged under its Name. NotifyingPropertyChangedArgs carries
 * a typed pair of old and new values.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;

namespace NationalInstruments.X3.Plugins
{
    /// <summary>
    /// Only the constructor can fill OldValue and NewValue, since their setters are private.
    /// </summary>
    public class NotifyingPropertyChangedArgs<T> : EventArgs
    {
        public NotifyingPropertyChangedArgs(T oldVal, T newVal)
        {
            this.OldValue = oldVal;
            this.NewValue = newVal;
        }

        public T OldValue { get; private set; }

        public T NewValue { get; private set; }
    }

    public abstract class NotifyingProperty : INotifyPropertyChanged
    {
        /// <summary>
        /// Sent as PropertyName in both events; NotifyingChangesBase relays it as the name of its
        /// own property.
        /// </summary>
        public string Name { get; set; }

        public Type Type { get; set; }

        public abstract object Get(PropertyGetOptions? getOptions);

        public abstract void Set(object val, PropertySetOptions? setOptions);

        protected void OnPropertyChanged()
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(Name));
            }
        }
        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Occurs before a property value changes, where its setter asks for it (EnableChangingEvents).
        /// </summary>
        public event PropertyChangingEventHandler PropertyChanging;

        protected void OnPropertyChanging()
        {
            if (this.PropertyChanging != null)
            {
                this.PropertyChanging(this, new PropertyChangingEventArgs(Name));
            }
        }
    }
}
