using System;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using NationalInstruments.Restricted;

namespace NationalInstruments.VisaNS
{
    /// <summary>
    /// The exception that is thrown when a VisaNS error occurs.
    /// </summary>
    [Serializable()]
    public class VisaException : SystemException
    {
        /// <summary>
        /// This key must match in GetObjectData and in the serialization constructor, or
        /// deserialization will not find the stored error code.
        /// </summary>
        private static readonly string ErrorCodeKey = "_errorCode"; //$NON-NLS-1$
        /// <summary>
        /// This stays at the enum default when a constructor without an error code is used.
        /// </summary>
        private VisaStatusCode _errorCode;

        /// <summary>
        /// Initializes a new instance of the <see cref="VisaException"/> class.
        /// </summary>
        public VisaException()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VisaException"/> class with
        /// a specified error message.
        /// </summary>
        /// <param name="message">
        /// The message that describes the visa exception.
        /// </param>
        public VisaException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VisaException"/> class with a
        /// specified error message and an inner exception.
        /// </summary>
        /// <param name="message">
        /// The localized message that describes the visa exception.
        /// </param>
        /// <param name="inner">
        /// The exception that is the cause of the current exception.
        /// If the <paramref name="inner"/> parameter is not a 
        /// <see langword="null"/> reference, the current exception is raised in a
        /// catch block that handles the inner exception.
        /// </param>
        public VisaException(string message, Exception inner)
            : base(message, inner)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VisaException"/> class with a
        /// specified error message.
        /// </summary>
        /// <param name="message">
        /// The message that describes the visa exception.
        /// </param>
        /// <param name="errorCode">
        /// The visa error code for the error that occurred.
        /// </param>
        public VisaException(string message, VisaStatusCode errorCode)
            : this(message, null, errorCode)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VisaException"/> class with a
        /// specified error message and an inner exception.
        /// </summary>
        /// <param name="message">
        /// The localized message that describes the visa exception.
        /// </param>
        /// <param name="errorCode">
        /// The visa error code for the error that occurred.
        /// </param>
        /// <param name="inner">
        /// The exception that is the cause of the current exception.
        /// If the <paramref name="inner"/> parameter is not a 
        /// <see langword="null"/> reference, the current exception is raised in a
        /// catch block that handles the inner exception.
        /// </param>
        public VisaException(string message, Exception inner, VisaStatusCode errorCode)
            : base(message, inner)
        {
            // Only this constructor and the serialization constructor set the code; the
            // one-argument and two-argument forms leave it at the default.
            _errorCode = errorCode;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VisaException"/> class 
        /// with serialized data.
        /// </summary>
        /// <param name="info">The 
        /// <see cref="System.Runtime.Serialization.SerializationInfo">
        /// SerializationInfo</see> that holds the serialized object data 
        /// about the exception being thrown.
        /// </param>
        /// <param name="context">The 
        /// <see cref="System.Runtime.Serialization.StreamingContext">
        /// StreamingContext</see> that contains contextual information 
        /// about the source or destination.
        /// </param>
        protected VisaException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // This check runs only after base(info, context) has already used info, so a null info
            // may fail in the base constructor first.
            if (info == null)
                throw ExceptionBuilderBase.ArgumentNull("info"); //$NON-NLS-1$

            // GetValue throws if the key is missing, so data written without the error code cannot
            // be read back through this constructor.
            _errorCode = (VisaStatusCode)info.GetValue(ErrorCodeKey, typeof(VisaStatusCode));
        }

        /// <summary>
        /// Stores the exception data, including the error code, for serialization.
        /// </summary>
        /// <param name="info">The serialized object data about the exception.</param>
        /// <param name="context">Contextual information about the source or destination.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written first. As with the constructor, the null check below runs
            // only after the base call has used info.
            base.GetObjectData(info, context);
            if (info == null)
                throw ExceptionBuilderBase.ArgumentNull("info"); //$NON-NLS-1$

            // The key and the stored type must match what the serialization constructor reads, so
            // a stored exception can be read back.
            info.AddValue(ErrorCodeKey, _errorCode);
        }

        /// <summary>
        /// Gets the VISA status code associated with this exception.
        /// </summary>
        public VisaStatusCode ErrorCode
        {
            get { return _errorCode; }
        }
    }
}
