using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.ComponentModel.Design;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Utility;
using NationalInstruments.Shell;
using NationalInstruments.ShellControls.Ribbon;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Represents configure ribbon group for progressbar.
    /// </summary>
    public partial class LVProgressBarConfigureRibbonGroup : RibbonGroup, IWeakEventListener
    {    
        /// <summary>
        /// The list is copied so later changes to the caller's sequence do not affect the group.
        /// </summary>
        private IList<FrameworkElement> _selectedElements;
        private static PropertyIdentifier _isIndeterminateId = new PropertyIdentifier("IsIndeterminate");
        /// <summary>
        /// This flag is false while the first element's values seed the UI. Update methods check it
        /// so that seeding does not write back to the model.
        /// </summary>
        private bool _lastValuesInitialized;
        private bool _lastIsIndeterminate;
        private static PropertyIdentifier _controlValueId = new PropertyIdentifier("Value");
        private double _lastControlValue;
        /// <summary>
        /// The mixed flags are cleared whenever the controls are re-initialized for a selection.
        /// </summary>
        private bool _controlValueMixed;
        private bool _isIndeterminateMixed;

        /// <summary>
        /// Dependency property for Property:<see cref="IsIndeterminate"/>
        /// </summary>
        public static readonly DependencyProperty IsIndeterminateProperty = DependencyProperty.
            Register("IsIndeterminate", typeof(bool), typeof(LVProgressBarConfigureRibbonGroup), new PropertyMetadata(isIndeterminateChanged));

        /// <summary>
        /// Dependency property for Property:<see cref="ControlValue"/>
        /// </summary>
        public static readonly DependencyProperty ControlValueProperty = DependencyProperty.
            Register("Value", typeof(double), typeof(LVProgressBarConfigureRibbonGroup), new PropertyMetadata(controlValueChanged));

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="elements">site instance.</param>
        public LVProgressBarConfigureRibbonGroup(IEnumerable<FrameworkElement> elements)
        {
            // The list is assigned before InitializeComponent so handlers raised during XAML
            // loading can use it.
            _selectedElements = elements.ToList();
            InitializeComponent();
        }

        /// <summary>
        /// Initializes ribbon group from elements.
        /// </summary>
        /// <param name="elements">elements instance.</param>
        public void InitializeFromElements(IEnumerable<FrameworkElement> elements)
        {
            UnregisterForPropertyChanges();
            _selectedElements = elements.ToList();

            // The controls are re-initialized before subscribing. Listeners added on the earlier
            // selection are removed above.
            InitializeAllRibbonControls();
            RegisterForPropertyChanges();
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            InitializeAllRibbonControls();
            // OnLoaded and InitializeFromElements may both run for one selection; registering
            // removes any existing listener first so each model has only one.
            RegisterForPropertyChanges();
        }

        private void UnregisterForPropertyChanges()
        {
            foreach (var element in _selectedElements)
            {
                XamlElement model = (XamlElement)DesignerNodeHelpers.GetModelForVisual(element);
                PropertyChangedEventManager.RemoveListener(model, this, string.Empty);
            }
        }

        private void RegisterForPropertyChanges()
        {
            UnregisterForPropertyChanges();
            // Register for property change events.        
            foreach (var element in _selectedElements)
            {
                XamlElement model = (XamlElement)DesignerNodeHelpers.GetModelForVisual(element);
                // An empty property name subscribes to every property change, and
                // OnModelPropertyChanged then filters by name.
                PropertyChangedEventManager.AddListener(model, this, string.Empty);
            }
        }

        private void InitializeAllRibbonControls()
        {
            // Reset so the first element seeds the values and later elements are compared against
            // it.
            _lastValuesInitialized = false;
            _controlValueMixed = false;
            _isIndeterminateMixed = false;
            foreach (var element in _selectedElements)
            {
                XamlElement model = (XamlElement)DesignerNodeHelpers.GetModelForVisual(element);
                InitializeIsIndeterminate(model);
                InitializeControlValue(model);             

                // The flag becomes true after the first element, so the second and later elements
                // only detect mixed values.
                _lastValuesInitialized = true;
            }
        }

        private void InitializeIsIndeterminate(XamlElement dp)
        {
            // The model value is unboxed directly; a null or non-bool value throws.
            bool newValue = (bool)dp.GetValueProperty(_isIndeterminateId);
            if (!_lastValuesInitialized)
            {
                _lastIsIndeterminate = newValue;
                // IsIndeterminate is set while the flag is still false, so the change callback
                // does not start a transaction.
                IsIndeterminate = newValue;
            }
            else if (!_isIndeterminateMixed && newValue != _lastIsIndeterminate)
            {
                _isIndeterminateMixed = true;
                // With mixed values the checkbox is cleared; the dependency property keeps the
                // first element's value.
                _isIndeterminate.IsChecked= false;
            }
        }

        /// <summary>
        /// Gets or sets the IsIndeterminate property.
        /// </summary>
        public bool IsIndeterminate
        {
            get { return (bool)GetValue(IsIndeterminateProperty); }
            set { SetValue(IsIndeterminateProperty, value); }
        }

        private static void isIndeterminateChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            LVProgressBarConfigureRibbonGroup ribbonGroup = ((LVProgressBarConfigureRibbonGroup)obj);
            ribbonGroup.UpdateIsIndeterminate((bool)e.NewValue);
        }

        /// <summary>
        /// Updates the IsIndeterminate property.
        /// </summary>
        /// <param name="newValue">True to update the property else false.</param>
        public void UpdateIsIndeterminate(bool newValue)
        {
            if (_lastValuesInitialized)
            {
                // The transaction is taken from the first element's manager and assumes all
                // selected elements share it and the list is not empty. Committing once makes the
                // change a single undo step.
                _lastIsIndeterminate = newValue;
                using (IActiveTransaction transaction = DesignerNodeHelpers.GetModelForVisual(_selectedElements[0]).TransactionManager.BeginTransaction("Set 'is indeterminate'"))
                {
                    foreach (var element in _selectedElements)
                    {
                        XamlElement model = (XamlElement)DesignerNodeHelpers.GetModelForVisual(element);
                        model.SetValueProperty(_isIndeterminateId, newValue);
                    }
                    transaction.Commit();
                }
            }
        }

        private void InitializeControlValue(XamlElement dp)
        {
            double newControlValue = (double)dp.GetValueProperty(_controlValueId);
            if (!_lastValuesInitialized)
            {
                _lastControlValue = newControlValue;
                // Like IsIndeterminate, seeding happens before the flag is set, so the model is
                // not written.
                ControlValue = newControlValue;
            }
            else if (!_controlValueMixed && newControlValue != _lastControlValue)
            {
                _controlValueMixed = true;
                // A null value box shows mixed values; for example, values 10 and 40 leave the box
                // empty.
                _valueBox.Value = null;
            }
        }

        /// <summary>
        /// Gets or sets the controlValue property.
        /// </summary>
        public double ControlValue
        {
            get { return (double)GetValue(ControlValueProperty); }
            set { SetValue(ControlValueProperty, value); }
        }

        private static void controlValueChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            LVProgressBarConfigureRibbonGroup ribbonGroup = ((LVProgressBarConfigureRibbonGroup)obj);
            ribbonGroup.UpdateControlValue((double)e.NewValue);
        }

        /// <summary>
        /// Updates the controlValue property.
        /// </summary>
        /// <param name="newControlValue">The new control value.</param>
        public void UpdateControlValue(double newControlValue)
        {
            if (_lastValuesInitialized)
            {
                // As with IsIndeterminate, a single transaction covers all selected models, so the
                // change is undone in one step.
                _lastControlValue = newControlValue;
                using (IActiveTransaction transaction = DesignerNodeHelpers.GetModelForVisual(_selectedElements[0]).TransactionManager.BeginTransaction("Set 'value'"))
                {
                    foreach (var element in _selectedElements)
                    {
                        XamlElement model = (XamlElement)DesignerNodeHelpers.GetModelForVisual(element);
                        // Writing each model raises PropertyChanged, which re-runs
                        // InitializeControlValue with the flag already true.
                        model.SetValueProperty(_controlValueId, newControlValue);
                    }
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Receives events from the weak event manager.
        /// </summary>
        /// <param name="managerType">The type of the event manager.</param>
        /// <param name="sender">The object that raised the event.</param>
        /// <param name="e">The event data.</param>
        /// <returns>True if the event was handled, otherwise false.</returns>
        public bool ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e)
        {
            // Only PropertyChangedEventManager events are handled; returning false for other
            // managers tells the manager the event was not handled.
            if (managerType == typeof(PropertyChangedEventManager))
            {
                OnModelPropertyChanged(sender, (PropertyChangedEventArgs)e);
                return true;
            }
            return false;
        }

        private void OnModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only the two edited properties refresh the UI, and each refresh re-reads the whole
            // selection.
            if (e.PropertyName == "IsIndeterminate")
            {
                foreach (var element in _selectedElements)
                {
                    XamlElement model = (XamlElement)DesignerNodeHelpers.GetModelForVisual(element);
                    InitializeIsIndeterminate(model);
                }
            }
            else if (e.PropertyName == "Value")
            {
                foreach (var element in _selectedElements)
                {
                    XamlElement model = (XamlElement)DesignerNodeHelpers.GetModelForVisual(element);
                    InitializeControlValue(model);
                }
            }
        }

        /// <summary>
        /// Called when the System.Windows.Controls.Control.OnApplyTemplate has been applied.
        /// </summary>
        public override void OnApplyTemplate()
        {
            // The DataContext is set to this group so XAML bindings resolve to its IsIndeterminate
            // and Value properties.
            base.OnApplyTemplate();
            // We are not using source template so set DataContext as this ribbon itself.
            DataContext = this;
        }
    }
}
