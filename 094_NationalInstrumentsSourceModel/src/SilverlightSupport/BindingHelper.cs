using System;
using System.ComponentModel;
using System.Windows;
namespace NationalInstruments.SourceModel.SilverlightSupport
{
    /// <summary>
    /// Helper class to allow binding to objects that may be mutated through from the outside as 2-way bound properties.
    /// </summary>
    public class BindingHelper : INotifyPropertyChanged, IWeakEventListener
    {
        /// <summary>
        /// Held weakly so that this helper never keeps the bound object alive. Once the object is
        /// collected, Value reads as null without any further call.
        /// </summary>
        private WeakReference _value;

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public object Value
        {
            get
            {
                if (_value != null && _value.IsAlive)
                {
                    return _value.Target;
                }
                else
                {
                    return null;
                }
            }

            set
            {
                if (!ReferenceEquals(Value, value))
                {
                    // Remove listener from old value.
                    if (_value != null)
                    {
                        // The old target may already have been collected. Target is then null and
                        // there is no listener to remove.
                        var t = _value.Target as INotifyPropertyChanged;
                        if (t != null)
                        {
                            // Removed with the same empty property name used when adding, so this
                            // matches the registration made below.
                            PropertyChangedEventManager.RemoveListener(t, this, string.Empty);
                        }
                    }

                    // A null value is wrapped too, so _value is non-null after any assignment and
                    // Value then reads null.
                    _value = new WeakReference(value);
                    // Raised before the listener is attached, so property changes the new value
                    // raises while this notification is handled are not forwarded.
                    OnPropertyChanged("Value");

                    // Add listener to new value.
                    var t2 = value as INotifyPropertyChanged;
                    if (t2 != null)
                    {
                        // Subscribes through the weak event manager so the source object does not
                        // keep this helper alive.
                        PropertyChangedEventManager.AddListener(t2, this, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the PropertyChanged event of the Value control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.ComponentModel.PropertyChangedEventArgs"/> instance containing the event data.</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "TODO")]
        private void ValuePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e.PropertyName);
        }
        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raises the <see cref="E:PropertyChanged"/> event.
        /// </summary>
        /// <param name="propertyName">Name of the property.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so the handler list cannot become null between the check and the
            // call.
            var t = PropertyChanged;
            if (t != null)
            {
                t(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region IWeakEventListener Members

        /// <summary>
        /// Receives events from the centralized event manager.
        /// </summary>
        /// <param name="managerType">The type of the <see cref="T:System.Windows.WeakEventManager"/> calling this method.</param>
        /// <param name="sender">Object that originated the event.</param>
        /// <param name="e">Event data.</param>
        /// <returns>
        /// true if the listener handled the event. It is considered an error
        /// by the <see cref="T:System.Windows.WeakEventManager"/> handling in WPF to register a listener for an event that the listener
        /// does not handle. Regardless, the method should return false if it
        /// receives an event that it does not recognize or handle.
        /// </returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // The direct cast throws InvalidCastException for any other event args. The only
            // registration made is for PropertyChanged. Inner property names are re-raised under
            // the same name on this helper, not as "Value".
            var t = (PropertyChangedEventArgs)e;
            OnPropertyChanged(t.PropertyName);
            return true;
        }

        #endregion
    }
}
