using System;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Provides data for the <see cref="SystemLink.MinionConnected"/> event.
    /// </summary>
    public class MinionConnectedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MinionConnectedEventArgs"/> class.
        /// </summary>
        /// <param name="minionId">ID of the minion that connected.</param>
        public MinionConnectedEventArgs(string minionId)
        {
            // The ID is stored without validation, and a null value is kept.
            MinionId = minionId;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MinionConnectedEventArgs"/> class.
        /// </summary>
        /// <param name="broadcast">Message broadcast received from the server.</param>
        internal MinionConnectedEventArgs(SystemsManagementMinionConnectedBroadcast broadcast)
        {
            // The broadcast must not be null; it is dereferenced without a check.
            MinionId = broadcast.Id;
        }

        /// <summary>
        /// Gets the ID of the minion that connected.
        /// </summary>
        public string MinionId { get; private set; }
    }
}
