using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using NationalInstruments.Max.Internal;

namespace NationalInstruments.Max
{
    /// <summary>
    /// The exception that is thrown when a MAX configuration error occurs.
    /// </summary>
    [Serializable]
    public class MaxException : SystemException, ISerializable
    {
        #region Constants

        /// <summary>
        /// Serialization key; changing it makes data written under the old key unreadable.
        /// </summary>
        private const string ErrorCodeKey = "ErrorCode";

        #endregion

        #region Fields

        /// <summary>
        /// Zero unless a constructor taking errorCode is used. From ExceptionBuilder.MaxError it
        /// holds the raw native status, which may have no MaxErrorCode member.
        /// </summary>
        private int _errorCode;

        #endregion

        #region Construction

        /// <summary>
        /// Instantiates a new instance of the MaxException.
        /// </summary>
        public MaxException()
        {
        }

        /// <summary>
        /// Instantiates a new instance of the MaxException with
        /// a specified exception message.
        /// </summary>
        public MaxException(string message) : this(message, null)
        {
        }

        /// <summary>
        /// Instantiates a new instance of the MaxException with
        /// a specified exception message and a reference to the inner
        /// exception that was the reason this exception was thrown.
        /// </summary>
        public MaxException(string message, Exception inner) : this(message, inner, 0)
        {
        }

        /// <summary>
        /// Instantiates a new instance of the MaxException with a specified exception
        /// message and an error code related to the exception.
        /// </summary>
        public MaxException(string message, int errorCode) : this(message, null, errorCode)
        {
        }

        /// <summary>
        /// Instantiates a new instance of the MaxException with a specified exception message,
        /// a reference to the inner exception that was the reason this exception was thrown, and
        /// an error code related to the exception.
        /// </summary>
        public MaxException(string message, Exception inner, int errorCode) : base(message, inner)
        {
            _errorCode = errorCode;
        }

        /// <summary>
        /// Instantiates a new instance of the MaxException with
        /// serialized data.
        /// </summary>
        protected MaxException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // Reads the key written in GetObjectData; data serialized without it makes GetInt32
            // throw SerializationException, so both sides must use ErrorCodeKey.
            _errorCode = info.GetInt32(ErrorCodeKey);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Sets the SerializationInfo with information about the exception.
        /// </summary>
        /// <param name="info">The SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">The StreamingContext that contains contextual information about the source or destination.</param>
        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);

            if (info == null)
            {
                throw new ArgumentNullException("info");
            }

            // The base call has already stored the standard exception fields; only the error code
            // is added here.
            info.AddValue(ErrorCodeKey, _errorCode);
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The error code related to this exception.
        /// </summary>
        public int ErrorCode
        {
            get { return _errorCode; }
        }

        #endregion
    }
}
