using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;

namespace NationalInstruments.DAQmx
{
    /// <summary>
    /// Provides information about DAQmx errors.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("\\{Error={Error} Message={Message}}")]
    public class DaqException : SystemException, ISerializable
    {
        /// <summary>
        /// Holds the DAQmx error code; stays zero for the constructors that take no code, so Error
        /// reads 0 for them.
        /// </summary>
        private int m_code;

        /// <summary>
        /// Used by the .NET Framework when deserializing the exception.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        protected DaqException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            if (info == null)
            {
                throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNull("info");
            }
            // The key must match the one written in GetObjectData, or deserialization throws
            // because the entry is missing.
            m_code = info.GetInt32("_errorCode");
        }

        /// <summary>
        /// Initializes a new instance of the DaqException class.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public DaqException() : base() { }

        /// <summary>
        /// Initializes a new instance of the DaqException class with the error
        /// message of the message parameter.
        /// </summary>
        /// <param name="message">The error message for the exception.</param>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public DaqException(string message) : base(message) { }

        /// <summary>
        /// Initializes a new instance of the DaqException class with teh error
        /// message of the message parameter and the inner exception.
        /// </summary>
        /// <param name="message">The error message for the exception.</param>
        /// <param name="inner">The inner exception.</param>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public DaqException(string message, Exception inner) : base(message, inner) { }
        
        /// <summary>
        /// Initializes a new instance of the DaqException class with the error
        /// message of the message parameter and the error code of the errorCode
        /// parameter.
        /// </summary>
        /// <param name="message">The error message for the exception.</param>
        /// <param name="errorCode">The DAQmx error code associated with this exception.
        /// </param>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public DaqException(string message, int errorCode) : base(message) 
        {
            // The code is kept apart from the message, so callers can branch on Error without
            // parsing text.
            m_code = errorCode;
        }

        /// <summary>
        /// Initializes a new instance of the DaqException class with the error
        /// message of the message parameter, the error code of the errorCode
        /// parameter, and the inner exception.
        /// </summary>
        /// <param name="message">The error message for the exception.</param>
        /// <param name="errorCode">The DAQmx error code associated with this exception.
        /// </param>
        /// <param name="inner">The inner exception.</param>
        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        public DaqException(string message, int errorCode, Exception inner) : base(message, inner) 
        {
            m_code = errorCode;
        }

        /// <summary>
        /// Gets a description for the exception.
        /// </summary>
        /// <value>Returns an Int32 containing a DAQmx error code.</value>
        public int Error
        {
            get { return m_code; }
        }

        /// <summary>
        /// Used by the .NET Framework when serializing the exception.
        /// </summary>
        /// <param name="info">A SerializationInfo that contains the serialized data.
        /// </param>
        /// <param name="context">A StreamingContext that indicates the source and
        /// destination of the serialized stream.</param>
        [SecurityPermission(SecurityAction.LinkDemand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base data is written before the null check, so a null info fails inside the base
            // call before reaching the DAQmx error below.
            base.GetObjectData(info, context);
            if (info == null)
            {
                throw NationalInstruments.DAQmx.Internal.ExceptionBuilder.ArgumentNull("info");
            }
            // Same key as the deserialization constructor reads; renaming it on one side alone
            // breaks round-tripping.
            info.AddValue("_errorCode", m_code);
        }

        /// <summary>
        /// Used by the .NET Framework when getting information to serialize the exception.
        /// </summary>
        /// <param name="info">A SerializationInfo that contains the serialized data.
        /// </param>
        /// <param name="context">A StreamingContext that indicates the source and
        /// destination of the serialized stream.</param>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The explicit interface member forwards to the override, so both entry points write
            // the same entries.
            GetObjectData (info, context);
        }
    }
}
