using System;
using System.Runtime.Serialization;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// ValriTor ParseWalker exception class.
    /// </summary>
    [Serializable]
    public class AttributeValueNotFoundException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeValueNotFoundException"/> class.
        /// </summary>
        public AttributeValueNotFoundException()
            : base("Unexpected Parse Error")
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeValueNotFoundException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        public AttributeValueNotFoundException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeValueNotFoundException"/> class.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="exception">The exception that is the cause of the current exception, or a null reference if no inner exception is specified.</param>
        public AttributeValueNotFoundException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AttributeValueNotFoundException"/> class with serialized data.
        /// </summary>
        /// <param name="info">The object that holds the serialized object data.</param>
        /// <param name="context">The contextual information about the source or destination.</param>
        protected AttributeValueNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
