using System;
using System.ComponentModel;
using System.Windows;

namespace NationalInstruments.SourceModel.SilverlightSupport
{
    /// <summary>
    /// Represents a value to be bound resulting a two-way flow (pass by reference 
    /// object semantics) enabled by 
    /// <see cref="ValueProperty">the Value bindable dependency property</see>.
    /// This class's purpose is to enable two-way binding semantics on the 
    /// <see cref="Value"/> property.
    /// </summary>
    public class BindableValue : FrameworkElement, INotifyPropertyChanged
    {
        #region Dependency properties

        /// <summary>
        /// The underlying Silverlight dependency property of this class.
        /// </summary>
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register(
            "Value",
            typeof(object),
            typeof(BindableValue),
            new FrameworkPropertyMetadata(StaticValuePropertyChanged));
        #endregion

        /// <summary>
        /// Gets or sets a value.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods",
            Justification = "Standard Practice")]
        public object Value
        {
            get
            {
                return GetValue(ValueProperty);
            }

            set
            {
                // The write goes through the dependency property system, so
                // StaticValuePropertyChanged also runs when a binding, not this setter, changes
                // the value.
                SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// Gets or sets a method that is called when the Value changes.
        /// </summary>
        public Action<object> ValueChanged { get; set; }

        /// <summary>
        /// Handles a change of the <see cref="ValueProperty"/> on the given <see cref="BindableValue"/>.
        /// </summary>
        /// <param name="d">The dependency object that is the source of the notification.</param>
        /// <param name="e">The <see cref="System.Windows.DependencyPropertyChangedEventArgs"/> instance containing the event data.</param>
        private static void StaticValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // The cast cannot fail here, because ValueProperty is registered with BindableValue as
            // its owner.
            var bindableValue = (BindableValue)d;
            // Turns the dependency property change into a "Value" PropertyChanged event, so
            // INotifyPropertyChanged listeners see changes made through bindings as well.
            bindableValue.ValuePropertyChanged(d, new PropertyChangedEventArgs("Value"));
        }
        #region Value Changed Handling Methods

        /// <summary>
        /// Handles the PropertyChanged event of the Value source.
        /// </summary>
        /// <param name="sender">The source of this event.</param>
        /// <param name="e">A <see cref="System.ComponentModel.PropertyChangedEventArgs"/> that contains the event data relating to <paramref name="sender">sender</paramref>.</param>
        private void ValuePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The event is raised before the callback runs, so listeners have already been
            // notified when ValueChanged sees the value.
            OnPropertyChanged(e.PropertyName);

            // ValueChanged is optional. When it is null, only the PropertyChanged event is raised.
            if (ValueChanged != null)
            {
                // Passes the value read back through the property, which is the new value after
                // the change.
                ValueChanged(Value);
            }
        }
        #endregion

        #region INotifyPropertyChanged Members

        /// <summary>
        /// Occurs when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Called when [property changed].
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
    }
}
