using System;
using System.Globalization;
using System.Runtime.Serialization;
using System.Security.Permissions;

using NationalInstruments.Restricted;

namespace NationalInstruments.Net
{
    /// <summary>
    /// Represents errors that occur while working with a <see cref="DataSocket"/> object.
    /// </summary>
    [ SerializableAttribute() ]
    public class DataSocketException : SystemException
    {
        #region Constructors
    
        /// <summary>
        /// Creates a new instance of the <see cref="DataSocketException"/> class.
        /// </summary>
        public DataSocketException()
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DataSocketException"/> class using the specified message.
        /// </summary>
        /// <param name="message">
        /// The message <see cref="Exception.Message"/> that describes the error.
        /// </param>
        public DataSocketException(String message) : base(message)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="DataSocketException"/> class using the specified message
        /// and inner exception.
        /// </summary>
        /// <param name="message">
        /// The message <see cref="Exception.Message"/> that describes the error.
        /// </param>
        /// <param name="innerException">
        /// The inner exception <see cref="Exception.InnerException"/> that caused this exception.
        /// </param>
        public DataSocketException(String message, Exception innerException) : base(message, innerException)
        {
        }

        /// <summary>
        /// Creates a <see cref="DataSocketException"/> class.
        /// </summary>
        /// <param name="info">
        /// The serialization <see cref="SerializationInfo"/> that contains the object data.
        /// </param>
        /// <param name="context">
        /// The context <see cref="StreamingContext"/> that contains the source or destination of the serialized stream.
        /// </param>
        protected DataSocketException(SerializationInfo info, StreamingContext context) : 
            base(info, context)
        {
        }

        #endregion

        #region Object Overrides

        ///<include file='NationalInstruments.Net.Doc/ObjectOverrides.xml' path='/Overrides/ToString/*'/>
        public override string ToString()
        {
            // Shows only the type name and Message, leaving out the inner exception and stack
            // trace that the base ToString would include.
            return String.Format(CultureInfo.CurrentCulture,
                "{0}: Message={1}",
                this.GetType().Name, this.Message);
        }

        #endregion
    }
}
