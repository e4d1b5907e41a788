using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataValues;
using System;
using System.Numerics;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// A value provider that provides the default value for a type.
    /// </summary>
    public sealed class DefaultValueProvider : IValueProvider
    {
        /// <summary>
        /// Gets the default DefaultValueProvider.
        /// </summary>
        public static readonly IValueProvider Default = new DefaultValueProvider(null);

        /// <summary>
        /// Computed from ElementType on every assignment and returned as is, so each
        /// GetValueInstance call gives back the same object rather than a new one.
        /// </summary>
        private object _defaultValue;
        private Type _elementType;

        /// <summary>
        /// Initializes a new instance of <see cref="DefaultValueProvider"/> class.
        /// </summary>
        public DefaultValueProvider()
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="DefaultValueProvider"/> class.
        /// </summary>
        public DefaultValueProvider(Type elementType)
        {
            // Unlike the parameterless constructor, this computes the default at once; a null type
            // leaves it null.
            _elementType = elementType;
            UpdateDefaultValue();
        }

        /// <summary>
        /// Gets or sets the type of the object.
        /// </summary>
        /// <value>The type of the object.</value>
        public Type ElementType
        {
            get
            {
                return _elementType;
            }
            set
            {
                _elementType = value;
                UpdateDefaultValue();
            }
        }

        /// <summary>
        /// Gets the value instance.
        /// </summary>
        /// <returns></returns>
        public object GetValueInstance()
        {
            return _defaultValue;
        }

        private void UpdateDefaultValue()
        {
            // .NET returns the default value for value types; and we only have problems for strings, since they aren't value types;
            // so we default to string.Empty
            if (  _elementType is not null && _elementType != typeof(void) && _elementType.IsValueType)
            {
                _defaultValue = Activator.CreateInstance(_elementType);
            }
            else if (_elementType == typeof(string))
            {
                _defaultValue = string.Empty;
            }
            else if (_elementType == typeof(ComplexNumber))
            {
                _defaultValue = ComplexNumber.Zero;
            }
            else if (_elementType == typeof(Number))
            {
                _defaultValue = Number.Zero;
            }
            else
            {
                // Any other reference type, or no type at all, has null as its default.
                _defaultValue = null;
            }
        }
    }
}
