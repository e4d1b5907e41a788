/*
 * Exposes one IVsOption as a PropertyDescriptor so component-model code can read and write it.
 * Every get and set goes through the option's BoxedValue and ignores the component argument.
 */
using System;
using System.ComponentModel;

using NationalInstruments.MeasurementStudio.Interfaces80;

namespace NationalInstruments.MeasurementStudio.VisualStudio.Shell
{
    public class VsOptionPropertyDescriptor : PropertyDescriptor
    {
        IVsOption _option;
        public VsOptionPropertyDescriptor(IVsOption option, Attribute[] attributes)
            : base(option.Name, attributes)
        {
            ParameterCheck.ValidateNotNull(option, "option");
            ParameterCheck.NoValidation(attributes, "attributes");

            _option = option;
        }

        public override Type ComponentType
        {
            get { return typeof(IVsOption); }
        }

        /// <summary>
        /// The component is ignored, so this descriptor returns the same option value whatever
        /// object it is asked about.
        /// </summary>
        public override object GetValue(object component)
        {
            ParameterCheck.NoValidation(component, "component");
            return _option.BoxedValue;
        }

        public override void SetValue(object component, object value)
        {
            ParameterCheck.NoValidation(component, "component");
            ParameterCheck.NoValidation(value, "value");
            // For VsOption<T>, BoxedValue casts to T, so a value of the wrong type throws
            // InvalidCastException here.
            _option.BoxedValue = value;
        }

        public override Type PropertyType
        {
            get { return _option.Type; }
        }

        public override bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Reset is not offered, which matches ResetValue throwing below.
        /// </summary>
        public override bool CanResetValue(object component)
        {
            ParameterCheck.NoValidation(component, "component");
            return false;
        }

        public override void ResetValue(object component)
        {
            ParameterCheck.NoValidation(component, "component");
            throw new NotSupportedException();
        }

        public override bool ShouldSerializeValue(object component)
        {
            ParameterCheck.NoValidation(component, "component");
            // True reports the value as worth persisting even when it equals the option's default.
            return true;
        }
    }
}
