// Written new (service infrastructure library, not in the tree): the service's exception types.
using System;

namespace NationalInstruments.SystemsManagementService.Infrastructure.Errors
{
    /// <summary>
    /// Base of the service's failures; carries the numeric error code reported to callers (0: none given).
    /// </summary>
    [Serializable]
    public class SkylineBaseException : Exception
    {
        public SkylineBaseException()
        {
        }

        public SkylineBaseException(int errorCode)
        {
            ErrorCode = errorCode;
        }

        public SkylineBaseException(string message)
            : base(message)
        {
        }

        public SkylineBaseException(string message, int errorCode)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Passes a null message to Exception, so Message falls back to the framework's default
        /// text for the type, while the inner exception and the code are kept.
        /// </summary>
        public SkylineBaseException(int errorCode, Exception inner)
            : base(null, inner)
        {
            ErrorCode = errorCode;
        }

        public SkylineBaseException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public SkylineBaseException(string message, int errorCode, Exception inner)
            : base(message, inner)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Get-only, so it is fixed at construction: the constructors that take an errorCode set
        /// it, and the others leave it at 0.
        /// </summary>
        public int ErrorCode { get; }
    }

    /// <summary>
    /// Repeats each base constructor one for one and adds no state of its own; the two fixed-code
    /// exceptions below derive from it.
    /// </summary>
    [Serializable]
    public class SkylineRuntimeException : SkylineBaseException
    {
        public SkylineRuntimeException()
        {
        }

        public SkylineRuntimeException(int errorCode)
            : base(errorCode)
        {
        }

        public SkylineRuntimeException(string message)
            : base(message)
        {
        }

        public SkylineRuntimeException(string message, int errorCode)
            : base(message, errorCode)
        {
        }

        public SkylineRuntimeException(int errorCode, Exception inner)
            : base(errorCode, inner)
        {
        }

        public SkylineRuntimeException(string message, Exception inner)
            : base(message, inner)
        {
        }

        public SkylineRuntimeException(string message, int errorCode, Exception inner)
            : base(message, errorCode, inner)
        {
        }
    }

    /// <summary>
    /// An argument of an operation is not acceptable.
    /// </summary>
    [Serializable]
    public class InvalidArgumentException : SkylineRuntimeException
    {
        /// <summary>
        /// Every InvalidArgumentException carries this code, because its only constructor fixes
        /// both the message and the code, so a thrower cannot add which argument was wrong.
        /// </summary>
        public const int InvalidArgumentErrorCode = -254005;

        public InvalidArgumentException()
            : base("An invalid argument was supplied to the operation.", InvalidArgumentErrorCode)
        {
        }
    }

    /// <summary>
    /// The caller may not do what it asked.
    /// </summary>
    [Serializable]
    public class AuthorizationException : SkylineRuntimeException
    {
        /// <summary>
        /// Every AuthorizationException carries this code with its fixed message; like
        /// InvalidArgumentException, its one constructor takes no detail or inner exception.
        /// </summary>
        public const int UnauthorizedErrorCode = -251020;

        public AuthorizationException()
            : base("The requested operation is not authorized.", UnauthorizedErrorCode)
        {
        }
    }
}
