/*
 * Defines an internal exception derived from SkylineRuntimeException that can carry a minion id.
 */
using NationalInstruments.SystemsManagementService.Infrastructure.Errors;
using System;

namespace NationalInstruments.SystemsManagementService.WebApi.Errors
{
    internal class MinionActivationException : SkylineRuntimeException
    {
        public string MinionId { get; }

        /// <summary>
        /// The string becomes MinionId, not the message; MinionId stays null for the other two
        /// constructors.
        /// </summary>
        public MinionActivationException(string minionId)
        {
            MinionId = minionId;
        }

        public MinionActivationException()
        {
        }

        public MinionActivationException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
