using System;
using System.ComponentModel;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// Helper class for registering types. Not meant for public consumption.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class ResourceProperty
    {
        /// <summary>
        /// Prototype for the getter delegate.
        /// </summary>
        /// <param name="rsrcAcc">The resource accessor with the logic for getting/setting the property.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public delegate object GetterDelegate(ResourceAccessor rsrcAcc);

        /// <summary>
        /// Prototype for the setter delegate
        /// </summary>
        /// <param name="rsrcAcc">The resource accessor with the logic for getting/setting the property.</param>
        /// <param name="value">The value to set.</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public delegate void SetterDelegate(ResourceAccessor rsrcAcc, object value);

        private readonly GetterDelegate _getterDelegate;
        private readonly SetterDelegate _setterDelegate;

        internal ResourceProperty(GetterDelegate getterDelegate, SetterDelegate setterDelegate)
        {
            _getterDelegate = getterDelegate;
            _setterDelegate = setterDelegate;
        }

        /// <summary>
        /// Registers a complex getter/setter type.
        /// </summary>
        /// <param name="getterDelegate">Method to call to get the value of the property.</param>
        /// <param name="setterDelegate">Method to call to set the value of the property.</param>
        /// <returns>ResourceProperty instance.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static ResourceProperty RegisterComplexType(GetterDelegate getterDelegate, SetterDelegate setterDelegate)
        {
            return new ResourceProperty(getterDelegate, setterDelegate);
        }

        /// <summary>
        /// Registers a simple scalar type.
        /// </summary>
        /// <param name="type">Type to be registered.</param>
        /// <returns>ResourceProperty instance.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static ResourceProperty RegisterSimpleType(Type type, int property)
        {
            GetterDelegate fGetter;
            SetterDelegate fSetter;
            if (type == typeof(int))
            {
                fGetter = rsrcAcc => rsrcAcc.GetIntegerProperty(property);
                fSetter = (rsrcAcc, value) => rsrcAcc.SetProperty(property, Convert.ToInt32(value));
            }
            else if (type == typeof(uint))
            {
                fGetter = rsrcAcc => rsrcAcc.GetIntegerProperty(property);
                fSetter = (rsrcAcc, value) => rsrcAcc.SetProperty(property, Convert.ToUInt32(value));
            }
            else if (type == typeof(double))
            {
                fGetter = rsrcAcc => rsrcAcc.GetDoubleProperty(property);
                fSetter = (rsrcAcc, value) => rsrcAcc.SetProperty(property, Convert.ToDouble(value));
            }
            else if (type == typeof(string))
            {
                fGetter = rsrcAcc => rsrcAcc.GetStringProperty(property);
                fSetter = (rsrcAcc, value) => rsrcAcc.SetProperty(property, Convert.ToString(value));
            }
            else if (type == typeof(bool))
            {
                fGetter = rsrcAcc => rsrcAcc.GetBoolProperty(property);
                fSetter = (rsrcAcc, value) => rsrcAcc.SetProperty(property, Convert.ToBoolean(value));
            }
            else if (type == typeof(DateTime))
            {
                fGetter = rsrcAcc => rsrcAcc.GetTimeProperty(property);
                fSetter = (rsrcAcc, value) => rsrcAcc.SetProperty(property, Convert.ToDateTime(value));
            }
            else
            {
                throw new ArgumentException($"The requested type ({type}) is not supported.");
            }

            return new ResourceProperty(fGetter, fSetter);
        }

        internal object GetValue(HardwareResourceBase rsrc)
        {
            if (_getterDelegate == null)
            {
                throw new InvalidOperationException("This resource was not registered with a delegate implementation for GetValue().");
            }

            return _getterDelegate.Invoke(new ResourceAccessor(rsrc));
        }

        internal void SetValue(HardwareResourceBase rsrc, object value)
        {
            if (_setterDelegate == null)
            {
                throw new InvalidOperationException("This resource was not registered with a delegate implementation for SetValue().");
            }

            _setterDelegate.Invoke(new ResourceAccessor(rsrc), value);
        }
    }
}
