using System;
using System.Collections.Generic;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// The event args for when minions are unregistered.
    /// </summary>
    public class UnregistrationEventArgs : EventArgs
    {
        /// <summary>
        /// Create a new UnregistrationEventArgs object.
        /// </summary>
        /// <param name="minionIds">The minions unregistered.</param>
        /// <param name="statusCode">The status of the unregistration action.</param>
        public UnregistrationEventArgs(IEnumerable<string> minionIds, ErrorCode statusCode)
        {
            this.MinionIds = minionIds;
            this.StatusCode = statusCode;
        }

        /// <summary>
        /// The ids are taken as they come from the broadcast, without a copy, and the status is
        /// cast straight to ErrorCode.
        /// </summary>
        internal UnregistrationEventArgs(SystemsManagementMessages.SystemsManagementUnregistrationCompletedBroadcast broadcast)
        {
            this.MinionIds = broadcast.Ids;
            this.StatusCode = (ErrorCode)broadcast.StatusCode;
        }

        /// <summary>
        /// The minions affected
        /// </summary>
        public IEnumerable<string> MinionIds { get; private set; }

        /// <summary>
        /// The status of the unregistration action.
        /// </summary>
        public ErrorCode StatusCode { get; private set; }
    }
}
