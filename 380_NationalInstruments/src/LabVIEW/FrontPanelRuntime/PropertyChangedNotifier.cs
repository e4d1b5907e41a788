using System.Windows;
using System.Windows.Data;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.FrontPanelRuntime
{
    /// <summary>
    /// Attaches to a dependancy property that does not implement FrameworkPropertyMetadata.PropertyChangedCallback
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class PropertyChangedNotifier : FrameworkElement
    {
        // Using a DependencyProperty as the backing store for ValueNotifier.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ValueNotifierProperty =
            DependencyProperty.Register("ValueNotifier",
            typeof(object),
            typeof(PropertyChangedNotifier),
            new PropertyMetadata(ValueNotifierChanged));

        /// <summary>
        /// Filled in by the constructor; change reports go to this runtime together with the
        /// watched element and property name.
        /// </summary>
        private FrontPanelRunTimeSupport _runtime;
        private FrameworkElement _frameworkElement;
        private string _propertyName;
        private bool _init;

        public bool Enabled { get; set; }

        public PropertyChangedNotifier(FrontPanelRunTimeSupport runtime, FrameworkElement element, string propertyName)
        {
            // Guards the SetBinding below: applying the binding pushes the current value and would
            // otherwise be reported as a change.
            _init = true;
            // Starts disabled; a caller must set Enabled before any change reaches the runtime.
            Enabled = false;
            _runtime = runtime;
            _frameworkElement = element;
            _propertyName = propertyName;
            Binding oControlTextBinding = new Binding();
            oControlTextBinding.Source = _frameworkElement;
            // The name is resolved as a binding path on the element, so a nested path also works;
            // a name that does not resolve simply yields no updates.
            oControlTextBinding.Path = new PropertyPath(_propertyName);
            // Notify me when the values change for the source
            oControlTextBinding.Mode = BindingMode.OneWay;
            // One-way binding copies the source property into ValueNotifier, so every source
            // change fires ValueNotifierChanged even when the property has no callback of its own.
            SetBinding(ValueNotifierProperty, oControlTextBinding);
            _init = false;
        }

        // Provide CLR accessors for the property
        public object ValueNotifier
        {
            get { return (object)GetValue(ValueNotifierProperty); }
            set { SetValue(ValueNotifierProperty, value); }
        }

        // Whenever the property.ValueNotifier is changed, you then have
        // the OnChange method that takes care of the change
        public static void ValueNotifierChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            PropertyChangedNotifier prop = sender as PropertyChangedNotifier;
            // Ignores changes when disabled, and ignores senders of any other type that share the
            // property.
            if( prop != null && prop.Enabled )
                prop.OnValueNotifierChanged();
        }

        /// <summary>
        /// Ons the value notifier changed notify the runtime of a change.
        /// </summary>
        protected void OnValueNotifierChanged()
        {
            if (!_init)
            {
                _runtime.PropertyChanged(_frameworkElement, _propertyName);
            }
        }

        /// <summary>
        /// Stops all the change notification by removing the dependancy binding on this item.
        /// </summary>
        public void ClearBinding()
        {
            // Setting a local value replaces the binding, so later source changes no longer
            // arrive.
            _init = true;
            SetValue(ValueNotifierProperty, DependencyProperty.UnsetValue);
            _init = false;
        }
    }
}
