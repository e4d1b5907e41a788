/*
 * Turns a property path on a source object into an observable value: the constructor binds that
 * path one way onto this element's Value dependency property, and each change of Value raises
 * ValueChanged with empty arguments. The source is also kept in a weak reference, which
 * PropertySource reads and which yields null once the object has been collected.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Config.Controls.Primitives
{
    /// <summary>
    /// Supports binding to a property path
    /// </summary>
    /// <remarks>
    /// see http://msdn.microsoft.com/en-us/library/system.windows.data.binding.path.aspx
    /// </remarks>
    public sealed class PropertyChangeNotifier : FrameworkElement
    {
        /// <summary>
        /// The static change callback runs whenever the bound value differs from the current one,
        /// which is the only path that raises ValueChanged.
        /// </summary>
        public static readonly DependencyProperty ValueProperty = DependencyProperty.Register(
            "Value",
            typeof(object),
            typeof(PropertyChangeNotifier),
            new PropertyMetadata(null, OnPropertyChanged)
            );

        public PropertyChangeNotifier(DependencyObject propertySource, string path) : this(propertySource, new PropertyPath(path)) 
        {
        }

        public PropertyChangeNotifier(DependencyObject propertySource, DependencyProperty property) : this(propertySource, new PropertyPath(property))
        { 
        }

        public PropertyChangeNotifier(DependencyObject propertySource, PropertyPath property)
        {
            if (null == propertySource)
                throw new ArgumentNullException("propertySource");
            if (null == property)
                throw new ArgumentNullException("property");
            _propertySource = new WeakReference(propertySource); 

            Binding binding = new Binding();
            binding.Path = property;
            // OneWay moves values from the source into Value only; assigning Value directly
            // replaces this binding with a local value.
            binding.Mode = BindingMode.OneWay;
            binding.Source = propertySource;
            BindingOperations.SetBinding(this, ValueProperty, binding);
            
        }

        public DependencyObject PropertySource
        {
            get
            {
                try
                {
                    // Returns null once the source is collected; the catch maps any failure while
                    // reading the target to null as well.
                    return _propertySource.IsAlive ? _propertySource.Target as DependencyObject : null;
                }
                catch
                {
                    return null;
                }
            }
        }

        WeakReference _propertySource; 

        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var notifier = (PropertyChangeNotifier)d;

            // make sure we have subscribers
            var local = notifier.ValueChanged;

            // Invoking the local copy rather than the event field means a handler removed between
            // the check and the call cannot cause a null dereference.
            if (null!=local)
                local(notifier, EventArgs.Empty);
        }

        /// <summary>
        /// A property of any type representing a data binding whose change will fire ValueChanged
        /// </summary>
        [Description("Returns/sets the value of the property")]
        [Category("Behavior")]
        public object Value
        {
            get { return GetValue(ValueProperty); }
            set { SetValue(ValueProperty, value); }
        }

        public event EventHandler ValueChanged;
    }
}
