using System;
using System.ComponentModel;
using NationalInstruments.Restricted.SystemConfiguration;

namespace NationalInstruments.SystemConfiguration
{
    /// <summary>
    /// This class helps connect properties and attributes with derived classes that are added to the public wrapper
    ///
    /// This class is not for public customer use
    /// Get methods will return the value associated with the given property
    /// Set methods will set the value associated with the property
    /// Methods throw appropriate exceptions when exceptional situations arise
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class ResourceAccessor
    {

        /// <summary>
        /// Every call is passed straight to this resource with no checks of its own, so validity
        /// errors come from the resource's methods.
        /// </summary>
        readonly HardwareResourceBase _resource;

        internal ResourceAccessor(HardwareResourceBase rsrc)
        {
            _resource = rsrc;
        }

        /// <summary>
        /// Gets an int from a property
        /// </summary>
        /// <param name="property">The integer property ID to retrieve</param>
        /// <returns>The integer value of the property</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int GetIntegerProperty(int property)
        {
            // The property ID is passed through unchecked. Whether it matches the integer type is
            // left to the resource and the native layer.
            return _resource.GetIntegerProperty(property);
        }


        /// <summary>
        /// Gets a String from a property
        /// </summary>
        /// <param name="property">The String property ID to retrieve</param>
        /// <returns>The String value of the property</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public string GetStringProperty(int property)
        {
            return _resource.GetStringProperty(property);
        }

        /// <summary>
        /// Gets a double from a property
        /// </summary>
        /// <param name="property">The double property ID to retrieve</param>
        /// <returns>The double value of the property</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public double GetDoubleProperty(int property)
        {
            return _resource.GetDoubleProperty(property);
        }

        /// <summary>
        /// Gets a bool from a property
        /// </summary>
        /// <param name="property">The bool property ID to retrieve</param>
        /// <returns>The bool value of the property</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool GetBoolProperty(int property)
        {
            return _resource.GetBoolProperty(property);
        }

        /// <summary>
        /// Gets a time from a property
        /// </summary>
        /// <param name="property">The date time property ID to retrieve</param>
        /// <returns>The date time value of the property</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public DateTime GetTimeProperty(int property)
        {
            return _resource.GetTimeProperty(property);
        }

        /// <summary>
        /// Sets a property
        /// </summary>
        /// <param name="property">The integer property ID to set the value to</param>
        /// <param name="value">The integer value that will be set for the property</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetProperty(int property, int value)
        {
            // This is one of several overloads keyed on the value type. The compiler's choice of
            // overload decides which native set is used, so callers should pass the exact type the
            // property expects.
            _resource.SetProperty(property, value);
        }

        /// <summary>
        /// Sets a property
        /// </summary>
        /// <param name="property">The uint property ID to set the value to</param>
        /// <param name="value">The uint value that will be set for the property</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetProperty(int property, uint value)
        {
            _resource.SetProperty(property, value);
        }

        /// <summary>
        /// Sets a String property
        /// </summary>
        /// <param name="property">The String property ID to set the value to</param>
        /// <param name="value">The String value that will be set for the property</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetProperty(int property, String value)
        {
            _resource.SetProperty(property, value);
        }

        /// <summary>
        /// Sets a property
        /// </summary>
        /// <param name="property">The double property ID to set the value to</param>
        /// <param name="value">The double value that will be set for the property</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetProperty(int property, double value)
        {
            _resource.SetProperty(property, value);
        }

        /// <summary>
        /// Sets a property
        /// </summary>
        /// <param name="property">The bool property ID to set the value to</param>
        /// <param name="value">The bool value that will be set for the property</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetProperty(int property, bool value)
        {
            _resource.SetProperty(property, value);
        }


        /// <summary>
        /// Sets a property
        /// </summary>
        /// <param name="property">The date time property ID to set the value to</param>
        /// <param name="value">The date time value that will be set for the property</param>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetProperty(int property, DateTime value)
        {
            _resource.SetProperty(property, value);
        }
    }
}
