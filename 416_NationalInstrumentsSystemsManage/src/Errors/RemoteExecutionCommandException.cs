/*
 * Defines an internal, serializable exception derived from SkylineRuntimeException with no state
 * of its own. Every constructor that takes arguments hands its message, error code and inner
 * exception unchanged to the matching base constructor.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Errors;
using System;

namespace NationalInstruments.SystemsManagementService.WebApi.Errors
{
    [Serializable]
    internal class RemoteExecutionCommandException : SkylineRuntimeException
    {
        /// <summary>
        /// Message and error code are whatever the base parameterless constructor sets.
        /// </summary>
        public RemoteExecutionCommandException()
        {
        }

        public RemoteExecutionCommandException(int errorCode) : base(errorCode)
        {
        }

        public RemoteExecutionCommandException(string message) : base(message)
        {
        }

        public RemoteExecutionCommandException(string message, int errorCode) : base(message, errorCode)
        {
        }

        public RemoteExecutionCommandException(int errorCode, Exception inner) : base(errorCode, inner)
        {
        }

        public RemoteExecutionCommandException(string message, Exception inner) : base(message, inner)
        {
        }

        public RemoteExecutionCommandException(string message, int errorCode, Exception inner) : base(message, errorCode, inner)
        {
        }
    }
}
