using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace NationalInstruments.LabVIEW.VI.SourceModel.Internal
{
    /// <summary>
    /// Temporarily sets property values on a target and restores the previous values afterwards.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT009:PublicTypesAreNotInInternalNamespaces", Justification = "TODO")]
    public class TempValueSetter
    {
        private DependencyObject _target;
        /// <summary>
        /// Maps each property to its local value from before the first temporary set, or UnsetValue
        /// when it had none.
        /// </summary>
        private Dictionary<DependencyProperty, object> _tempItems = new Dictionary<DependencyProperty, object>();

        /// <summary>
        /// Creates a new <see cref="TempValueSetter"/>.
        /// </summary>
        /// <param name="target">The target to whom the properties should be set.</param>
        public TempValueSetter(DependencyObject target)
        {
            _target = target;
        }

        /// <summary>
        /// Sets the value for a property on the target.
        /// </summary>
        /// <param name="property">The property to set.</param>
        /// <param name="value"><see cref="Object"/> value to set.</param>
        public void SetValue(DependencyProperty property, object value)
        {
            // We only want to store the unique property set once. 
            if (!_tempItems.ContainsKey(property))
            {
                // Only the first call per property saves the value. A later SetValue for the same
                // property applies the new one but keeps the value saved for RestoreValues.
                _tempItems[property] = _target.ReadLocalValue(property);
            }

            _target.SetValue(property, value);
        }

        /// <summary>
        /// Restores the values on the target to what they were before they were first set through this instance.
        /// </summary>
        public void RestoreValues()
        {
            foreach (var temp in _tempItems)
            {
                // With no earlier local value, clearing lets styles and inheritance apply again
                // rather than pinning a value.
                if (temp.Value == DependencyProperty.UnsetValue)
                {
                    _target.ClearValue(temp.Key);
                }
                else
                {
                    _target.SetValue(temp.Key, temp.Value);
                }
            }

            // Emptied so the instance can be reused for another round of temporary values.
            _tempItems.Clear();
        }
    }
}
