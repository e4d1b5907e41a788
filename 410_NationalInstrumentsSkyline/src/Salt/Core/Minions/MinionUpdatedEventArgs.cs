using System.Collections.Generic;
using NationalInstruments.Skyline.Salt.Repository.Model.v1.Minions;

namespace NationalInstruments.Skyline.Salt.Core.Minions
{
    /// <summary>
    /// The EventArgs for the Minion updated event.
    /// </summary>
    public class MinionUpdatedEventArgs : System.EventArgs
    {
        /// <summary>
        /// The minion Id of the updated minion.
        /// </summary>
        public string MinionId { get; set; }

        /// <summary>
        /// The fields on the minion that were updated.
        /// </summary>
        public List<UpdatableMinionProperty> UpdatedFields { get; set; }

        /// <summary>
        /// The new connection state of the Minion.
        /// </summary>
        public MinionState? NewConnectionState { get; set; }
    }
}
