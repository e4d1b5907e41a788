using System;
using System.Runtime.Serialization;
using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// The <see cref="RegistrationException"/> is the base exception for registration-related errors.
    /// </summary>
    [Serializable]
    public class RegistrationException : UserVisibleException
    {
        /// <summary>
        /// Registration Exception
        /// </summary>
        public RegistrationException()
            : base(string.Empty)
        {
        }

        /// <summary>
        /// Registration Exception
        /// </summary>
        /// <param name="message">Message text</param>
        public RegistrationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Registration Exception
        /// </summary>
        /// <param name="message">Message text</param>
        /// <param name="exception">The inner exception that caused this exception to be raised.</param>
        public RegistrationException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Registration Exception
        /// </summary>
        /// <param name="info">SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">StreamingContext that contains contextual information about the source or destination.</param>
        protected RegistrationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// The <see cref="InvalidCredentialsRegistrationException"/> is raised if the credentials supplied for registration are invalid or not properly encrypted.
    /// </summary>
    [Serializable]
    public class InvalidCredentialsRegistrationException : RegistrationException
    {
        /// <summary>
        /// Creates Instance of Invalid Credentials Registration Exception
        /// </summary>
        public InvalidCredentialsRegistrationException()
        {
        }

        /// <summary>
        /// Creates Instance of Invalid Credentials Registration Exception
        /// </summary>
        /// <param name="message">Message text</param>
        public InvalidCredentialsRegistrationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates Instance of Invalid Credentials Registration Exception
        /// </summary>
        /// <param name="message">Message text</param>
        /// <param name="exception">The inner exception that caused this exception to be raised.</param>
        public InvalidCredentialsRegistrationException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Creates Instance of Invalid Credentials Registration Exception 
        /// </summary>
        /// <param name="info">SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">StreamingContext that contains contextual information about the source or destination.</param>
        protected InvalidCredentialsRegistrationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// The <see cref="InvalidTargetRegistrationException"/> is raised if the remote system supplied to registration potentially could be registered, but
    /// is not in the proper state to accept a registration attempt at the current time.
    /// </summary>
    [Serializable]
    public class InvalidTargetRegistrationException : RegistrationException
    {
        /// <summary>
        /// Creates Instance of Invalid Target Registration Exception 
        /// </summary>
        public InvalidTargetRegistrationException()
        {
        }

        /// <summary>
        /// Creates Instance of Invalid Target Registration Exception 
        /// </summary>
        /// <param name="message">Message text</param>
        public InvalidTargetRegistrationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates Instance of Invalid Target Registration Exception 
        /// </summary>
        /// <param name="message">Message text</param>
        /// <param name="exception">The inner exception that caused this exception to be raised.</param>
        public InvalidTargetRegistrationException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Creates Instance of Invalid Target Registration Exception
        /// </summary>
        /// <param name="info">SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">StreamingContext that contains contextual information about the source or destination.</param>
        protected InvalidTargetRegistrationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// The <see cref="UnsupportedRegistrationException"/> is raised if the remote system supplied to registration fundamentally does not or cannot support registration
    /// even if the device is not busy (i.e. not supporting registration API or requires a specific model).
    /// </summary>
    [Serializable]
    public class UnsupportedRegistrationException : RegistrationException
    {
        /// <summary>
        /// Creates Instance of UnsupportedRegistrationException 
        /// </summary>
        public UnsupportedRegistrationException()
        {
        }

        /// <summary>
        /// Creates Instance of UnsupportedRegistrationException
        /// </summary>
        /// <param name="message">Message text</param>
        public UnsupportedRegistrationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates Instance of UnsupportedRegistrationException 
        /// </summary>
        /// <param name="message">Message text</param>
        /// <param name="exception">The inner exception that caused this exception to be raised.</param>
        public UnsupportedRegistrationException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Creates Instance of UnsupportedRegistrationException 
        /// </summary>
        /// <param name="info">SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">StreamingContext that contains contextual information about the source or destination.</param>
        protected UnsupportedRegistrationException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Creates Instance of UnsupportedRegistrationException 
        /// </summary>
        /// <param name="message">Message text</param>
        /// <param name="remoteSystem">The remote system being registered.</param>
        public UnsupportedRegistrationException(string message, IRemoteSystem remoteSystem)
            : base(message)
        {
            // Only this constructor requires a remote system; the others leave RemoteSystem null.
            Verifier.VerifyArgumentIsNotNull(remoteSystem, nameof(remoteSystem));
            // Not restored by the serialization constructor, so it is null after deserialization.
            RemoteSystem = remoteSystem;
        }

        /// <summary>
        /// Gets the remote system being registered.
        /// </summary>
        public IRemoteSystem RemoteSystem { get; }
    }

    /// <summary>
    /// The <see cref="RegistrationCacheException"/> is raised if the client key file cannot be persisted.
    /// </summary>
    [Serializable]
    public class RegistrationCacheException : RegistrationException
    {
        /// <summary>
        /// Creates Instance of RegistrationCacheException 
        /// </summary>
        public RegistrationCacheException()
        {
        }

        /// <summary>
        /// Creates Instance of RegistrationCacheException
        /// </summary>
        /// <param name="message">Message text</param>
        public RegistrationCacheException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Creates Instance of RegistrationCacheException 
        /// </summary>
        /// <param name="message">Message text</param>
        /// <param name="exception">The inner exception that caused this exception to be raised.</param>
        public RegistrationCacheException(string message, Exception exception)
            : base(message, exception)
        {
        }

        /// <summary>
        /// Creates Instance of RegistrationCacheException 
        /// </summary>
        /// <param name="info">SerializationInfo that holds the serialized object data about the exception being thrown.</param>
        /// <param name="context">StreamingContext that contains contextual information about the source or destination.</param>
        protected RegistrationCacheException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
