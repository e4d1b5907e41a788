using System;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Thrown when data cannot be converted to a type: the types are incompatible, the value does not fit, or a
    /// default value cannot be made. Other failures during a conversion are wrapped as its inner exception.
    /// </summary>
    [Serializable]
    public class ConvertDataException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ConvertDataException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public ConvertDataException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ConvertDataException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that made the conversion fail.</param>
        public ConvertDataException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
