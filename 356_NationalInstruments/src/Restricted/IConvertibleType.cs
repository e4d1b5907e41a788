using System;
using System.ComponentModel;

namespace NationalInstruments.Restricted
{
    /// <summary>
    /// When several types share similar purpose, they should be convertible to each other.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IConvertibleType
    {
        /// <summary>
        /// Answers if this object can be converted to the given target type.
        /// </summary>
        /// <param name="targetType"></param>
        /// <returns></returns>
        bool CanConvertTo(Type targetType);

        /// <summary>
        /// Converts this object to the given target type.
        /// </summary>
        /// <param name="targetType"></param>
        /// <returns></returns>
        object ConvertTo(Type targetType);
    }
}
