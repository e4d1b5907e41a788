using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
	/// <summary>
    /// Exception that is thrown when the Kind is not found in the system.
    /// </summary>
    [Serializable]
	public class KindNotFoundException : InvalidOperationException
	{
        /// <summary>
		/// Initializes a new instance of the <see cref="KindNotFoundException"/> class.
		/// Initializes a new instance of <see cref="KindNotFoundException"/>.
		/// </summary>
		public KindNotFoundException()
		{
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="KindNotFoundException"/> class.
        /// Initializes a new instance of <see cref="KindNotFoundException"/> exception with supplied message.
        /// </summary>
        /// <param name="kindName">exception message to use.</param>
        public KindNotFoundException(XName kindName) : base(FormatMessage(kindName))
        {
        }

        /// <summary>
        /// Invariant culture keeps the message the same whatever the thread culture.
        /// </summary>
        private static string FormatMessage(XName kindName)
        {
            return string.Format(CultureInfo.InvariantCulture, "The kind named {0} could not be found.", kindName);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="KindNotFoundException"/> class.
        /// Initializes a new instance of <see cref="KindNotFoundException"/> exception with supplied message.
        /// </summary>
        /// <param name="message">exception message to use.</param>
        public KindNotFoundException(string message) : base(message)
        {
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="KindNotFoundException"/> class.
        /// Initializes a new instance of <see cref="KindNotFoundException"/> with supplied message and inner exception.
        /// </summary>
        /// <param name="message">The message that describes the error.</param>
        /// <param name="innerException">The exception that is the cause of the current exception.</param>
        public KindNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="KindNotFoundException"/> class.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The System.Runtime.Serialization.StreamingContext that contains contextual information about the source or destination.</param>
		protected KindNotFoundException(
		  SerializationInfo info,
		  StreamingContext context)
		  : base(info, context)
		{
		}
	}
}
