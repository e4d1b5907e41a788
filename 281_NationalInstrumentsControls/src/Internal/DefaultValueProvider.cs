using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Primitives;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// Implements <see cref="IValueProvider"/> to provide default values of the given type.
    /// </summary>
    internal sealed class DefaultValueProvider : IValueProvider
    {
        /// <summary>
        /// Gets an instance of the <see cref="IValueProvider"/> that provides null as the default value.
        /// </summary>
        public static readonly IValueProvider Default = new DefaultValueProvider(null);

        private readonly object _defaultValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="DefaultValueProvider"/> class.
        /// </summary>
        /// <param name="elementType">
        /// The type to provide a default value for.
        /// </param>
        public DefaultValueProvider(Type elementType)
        {
            // Void passes IsValueType but cannot be created, so it is excluded before
            // Activator.CreateInstance is reached.
            bool valueType = elementType != null && elementType != typeof(void) && elementType.IsValueType;
            if (valueType)
            {
                // Gives the zero value for value types, for example 0 for int and false for bool.
                _defaultValue = Activator.CreateInstance(elementType);
            }
            else if (elementType == typeof(string))
            {
                // String gets an empty string instead of null; every other reference type, and a
                // null type, gives null.
                _defaultValue = string.Empty;
            }
        }

        /// <summary>
        /// Gets an instance of the given type.
        /// </summary>
        /// <returns>An instance of the given type.</returns>
        public object GetValueInstance()
        {
            return _defaultValue;
        }
    }
}
