/*
 * Defines an internal, serializable exception derived from SkylineRuntimeException that holds no
 * state of its own. Each constructor with arguments passes its message, error code and inner
 * exception straight to the base constructor with the same parameters.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Errors;
using System;

namespace NationalInstruments.SystemsManagementService.WebApi.Errors
{
    [Serializable]
    internal class ConnectionRefusedException : SkylineRuntimeException
    {
        /// <summary>
        /// Leaves the message and error code to whatever the base parameterless constructor sets.
        /// </summary>
        public ConnectionRefusedException()
        {
        }

        public ConnectionRefusedException(int errorCode) : base(errorCode)
        {
        }

        public ConnectionRefusedException(string message) : base(message)
        {
        }

        public ConnectionRefusedException(string message, int errorCode) : base(message, errorCode)
        {
        }

        public ConnectionRefusedException(int errorCode, Exception inner) : base(errorCode, inner)
        {
        }

        public ConnectionRefusedException(string message, Exception inner) : base(message, inner)
        {
        }

        public ConnectionRefusedException(string message, int errorCode, Exception inner) : base(message, errorCode, inner)
        {
        }
    }
}
