using System;
using System.Windows;
using System.Globalization;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Runtime;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Proxy to provide numeric pointer runtime behavior.
    /// </summary>
    [HiddenInClassHierarchy]
    public class NumericPointerProxy : Controls.Runtime.NumericControlProxy
    {
        /// <summary>
        /// Name of the property containing the RuntimeId of the range scale.
        /// </summary>
        public const string ScaleRuntimeIdPropertyName = "NumericScale_RuntimeId";

        /// <summary>
        /// Numeric scale type name
        /// </summary>
        public const string NumericScaleCustomDiagramTypeId = @"Numeric_Scale";

        /// <summary>
        /// Gets whether a range is defined on the proxied pointer (its Range holds a value other than its default), so that
        /// its value is read within that range and written through the range-aware setter.
        /// </summary>
        protected bool HasRange
        {
            get
            {
                var pointerType = PointerType;
                if (pointerType == null)
                {
                    return false;
                }
                var source = DependencyPropertyHelper.GetValueSource(ProxiedObject, GetPointerProperty(pointerType, "RangeProperty"));
                return source.BaseValueSource != BaseValueSource.Default || source.IsCurrent;
            }
        }

        /// <summary>
        /// Gets the value of the pointer, coerced into its range, as the pointer's own value type.
        /// </summary>
        protected dynamic GetNumericValue() => ProxiedObject.GetValue(GetPointerProperty(PointerType.BaseType, "CoercedValueProperty"));

        /// <summary>
        /// Sets the value of the pointer, converted to the pointer's own value type.
        /// </summary>
        /// <param name="value">The new value.</param>
        /// <param name="disableValueChangedEvents">Whether the panel's value changed events are held back during the write.</param>
        /// <param name="flags">With <see cref="ValueChangedFlags.SkipValueChangedOnClient"/>, the value is written as the
        /// pointer's current value, which leaves its binding to the terminal that wrote it in place.</param>
        protected void SetNumericValue<T>(T value, bool disableValueChangedEvents = true, ValueChangedFlags flags = ValueChangedFlags.None)
        {
            var valueProperty = GetPointerProperty(PointerType.BaseType, "ValueProperty");
            var newValue = Convert.ChangeType(value, valueProperty.PropertyType, CultureInfo.InvariantCulture);
            using (disableValueChangedEvents ? Owner?.DisableValueChangedEvents() : null)
            {
                if ((flags & ValueChangedFlags.SkipValueChangedOnClient) != 0)
                {
                    ProxiedObject.SetCurrentValue(valueProperty, newValue);
                }
                else
                {
                    ProxiedObject.SetValue(valueProperty, newValue);
                }
            }
        }

        /// <summary>
        /// Gets the closed <see cref="NumericPointer{TValue, TOffset}"/> type the proxied control derives from, if any.
        /// </summary>
        private Type PointerType
        {
            get
            {
                for (var type = ProxiedObject?.GetType(); type != null; type = type.BaseType)
                {
                    if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(NumericPointer<,>))
                    {
                        return type;
                    }
                }
                return null;
            }
        }

        private static DependencyProperty GetPointerProperty(Type declaringType, string fieldName) =>
            (DependencyProperty)declaringType.GetField(fieldName).GetValue(null);
    }
}
