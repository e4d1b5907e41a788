using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataTypes;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Provides a default value instance for the controls in the array literal
    /// </summary>
    public class ArrayLiteralDefaultValueProvider : IValueProvider
    {
        /// <summary>
        /// Gets/Sets the type to provide a default value for in the array literal
        /// </summary>
        public ValriTor ElementType
        {
            get;
            set;
        }

        /// <summary>
        /// Gets/Sets the default value for the elements in the array literal
        /// </summary>
        public object ElementDefaultValue
        {
            get;
            set;
        }

        /// <summary>
        /// Retrieves the value instance for the element
        /// </summary>
        public object GetValueInstance()
        {
            // Precedence: an explicit default wins, then an unset type gives null, else the type's
            // own default, which may also be null.
            if (ElementDefaultValue != null)
            {
                return ElementDefaultValue;
            }
            else if (ElementType.IsUnset())
            {
                return null;
            }
            return ElementType.CreateDefaultValueOrNullIfNone();
        }
    }
}
