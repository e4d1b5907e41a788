using System;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Threading;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Thrown when an action is cancelled because the Shell is shutting down.
    /// </summary>
    /// <remarks>
    /// In general this exception should only be thrown internally within the shell. Existing framework
    /// code that performs long-running operations may call methods on the <see cref="ShellUtilities"/>
    /// class which will throw this exception if the shell is shutting down as a method of cancelling
    /// async operations that are in the middle of completing. This is not a safe operation for a general
    /// framework, and plugin code should not be throwing this exception. If the shell is
    /// shutting down plugin code should just exit or return ASAP without throwing this exception.
    /// </remarks>
    [Serializable]
    public class ShutdownException : OperationCanceledException
    {
        /// <summary>
        /// The token is created already cancelled, so the constructors that take no token still
        /// report IsCancellationRequested as true through CancellationToken.
        /// </summary>
        private static readonly CancellationToken _token = new CancellationToken(true);

        #region Construction
        /// <summary>
        /// Constructs a new <see cref="ShutdownException"/> class.
        /// </summary>
        /// <inheritdoc cref="OperationCanceledException()"/>
        public ShutdownException() : base(_token)
        {
        }

        /// <summary>
        /// Constructs a new <see cref="ShutdownException"/> class with a specified <paramref name="token" />.
        /// </summary>
        /// <param name="token">
        /// A cancellation token that is associated with this instance of <see cref="ShutdownException"/>.
        /// </param>
        /// <inheritdoc cref="OperationCanceledException(CancellationToken)"/>
        public ShutdownException(CancellationToken token) : base(token)
        {
        }

        /// <summary>
        /// Constructs a new <see cref="ShutdownException"/> class with a specified error
        /// <paramref name="message" />.
        /// </summary>
        /// <param name="message">
        /// A string that describes the cancellation reason and how it occurred. If no message is
        /// specified, a system-supplied message that describes the error is used instead.
        /// </param>
        /// <inheritdoc cref="OperationCanceledException(string)"/>
        public ShutdownException(string message) : base(message, _token)
        {
        }

        /// <summary>
        /// Constructs a new <see cref="ShutdownException"/> class with a specified error
        /// message and a token.
        /// </summary>
        /// <inheritdoc cref="ShutdownException(string)"/>
        /// <inheritdoc cref="ShutdownException(CancellationToken)"/>
        public ShutdownException(string message, CancellationToken token) : base(message, token)
        {
        }

        /// <summary>
        /// Constructs a new <see cref="ShutdownException"/> class with a specified error
        /// <paramref name="message" /> and a reference to the inner exception that is the
        /// cause of this exception.
        /// </summary>
        /// <param name="inner">
        /// The exception that is the cause of the current exception, or a null reference
        /// (<see langword="Nothing" /> in Visual Basic) if no inner exception is specified.
        /// </param>
        /// <inheritdoc cref="ShutdownException(string)"/>
        public ShutdownException(string message, Exception inner) : base(message, inner, _token)
        {
        }

        /// <summary>
        /// Constructs a new <see cref="ShutdownException"/> class with a specified error
        /// message, a reference to the inner exception that is the cause of this exception,
        /// and a token.
        /// </summary>
        /// <inheritdoc cref="ShutdownException(string,Exception)"/>
        /// <inheritdoc cref="ShutdownException(CancellationToken)"/>
        public ShutdownException(string message, Exception inner, CancellationToken token) : base(message, inner, token)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="ShutdownException"/> class with serialized
        /// data.
        /// </summary>
        /// <param name="info">
        /// The object that holds the serialized object data.
        /// </param>
        /// <param name="context">
        /// The contextual information about the source or destination.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="info"/> is null.
        /// </exception>
        /// <exception cref="SerializationException">
        /// The class name is null or <see cref="Exception.HResult"/> is zero (0).
        /// </exception>
        protected ShutdownException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion
    }
}
