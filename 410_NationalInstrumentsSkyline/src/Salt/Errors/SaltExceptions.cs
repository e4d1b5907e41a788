// Written new (no file holds them): the salt service's exceptions; each carries the numeric code of the
// SaltServiceError it reports (0 where none is given).
using System;

namespace NationalInstruments.Skyline.Salt.Errors
{
    /// <summary>
    /// Base of the salt service's exceptions; ErrorCode stays 0 unless a constructor that takes a
    /// code sets it.
    /// </summary>
    [Serializable]
    public class SkylineBaseException : Exception
    {
        public SkylineBaseException()
        {
        }

        /// <summary>
        /// Sets only the code and leaves Message at the default text Exception supplies.
        /// </summary>
        public SkylineBaseException(int errorCode)
        {
            ErrorCode = errorCode;
        }

        public SkylineBaseException(string message)
            : base(message)
        {
        }

        public SkylineBaseException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        /// <summary>
        /// The derived types use this form, each pairing a SaltServiceErrorCodes message with its
        /// matching SaltServiceError code.
        /// </summary>
        public SkylineBaseException(string message, int errorCode)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        /// <summary>
        /// Get-only, so the code is fixed when the exception is built and cannot be changed after.
        /// </summary>
        public int ErrorCode { get; }
    }

    /// <summary>
    /// A call out of the service (to salt) failed.
    /// </summary>
    [Serializable]
    public class SkylineRuntimeException : SkylineBaseException
    {
        public SkylineRuntimeException(string message)
            : base(message)
        {
        }

        public SkylineRuntimeException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    [Serializable]
    public class InvalidArgumentException : SkylineBaseException
    {
        public InvalidArgumentException()
            : base(SaltServiceErrorCodes.InvalidArgument.Message, SaltServiceError.InvalidArgument)
        {
        }

        /// <summary>
        /// The argument name is added after the catalog message in parentheses, so "name" gives
        /// "&lt;message&gt; (name)".
        /// </summary>
        public InvalidArgumentException(string argumentName)
            : base(SaltServiceErrorCodes.InvalidArgument.Message + " (" + argumentName + ")", SaltServiceError.InvalidArgument)
        {
        }
    }

    [Serializable]
    public class MinionNotFoundException : SkylineBaseException
    {
        public MinionNotFoundException()
            : base(SaltServiceErrorCodes.SystemNotFound.Message, SaltServiceError.SystemNotFound)
        {
        }
    }

    [Serializable]
    public class GroupNotFoundException : SkylineBaseException
    {
        /// <summary>
        /// string.Format puts groupName into any {0} placeholder in the catalog message.
        /// </summary>
        public GroupNotFoundException(string groupName)
            : base(string.Format(SaltServiceErrorCodes.GroupNotFound.Message, groupName), SaltServiceError.GroupNotFound)
        {
            // Also kept on its own, so handlers can read the name without parsing Message.
            GroupName = groupName;
        }

        public string GroupName { get; }
    }

    [Serializable]
    public class GroupAlreadyExistException : SkylineBaseException
    {
        /// <summary>
        /// Unlike GroupNotFoundException, the group name goes only into the message; no property
        /// holds it.
        /// </summary>
        public GroupAlreadyExistException(string groupName)
            : base(string.Format(SaltServiceErrorCodes.GroupAlreadyExist.Message, groupName), SaltServiceError.GroupAlreadyExist)
        {
        }
    }

    /// <summary>
    /// Salt could not be reached (-254001) or refused the service's sign-in (-254002).
    /// </summary>
    [Serializable]
    public class SaltConnectionException : SkylineBaseException
    {
        /// <summary>
        /// With no code given, this reports SaltIsNotRunning.
        /// </summary>
        public SaltConnectionException()
            : this(SaltServiceError.SaltIsNotRunning)
        {
        }

        /// <summary>
        /// The text comes from MessageBusErrorsDatabase.Lookup for the code, not from
        /// SaltServiceErrorCodes as in the other types.
        /// </summary>
        public SaltConnectionException(int errorCode)
            : base(MessageBusErrorsDatabase.Lookup(errorCode).Message, errorCode)
        {
        }
    }
}
