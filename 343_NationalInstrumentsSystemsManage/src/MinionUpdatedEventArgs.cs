using System;
using System.Collections.Generic;
using NationalInstruments.SystemsManagement.SystemsManagementMessages;

#pragma warning disable SA1649  // File name should match first type name.

namespace NationalInstruments.SystemsManagement
{
    /// <summary>
    /// Provides data for the <see cref="SystemLink.MinionUpdated"/> event.
    /// </summary>
    public class MinionUpdatedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MinionUpdatedEventArgs"/> class.
        /// </summary>
        /// <param name="minionId">ID of the minion that was updated.</param>
        /// <param name="propertiesUpdated">The minion properties that were updated on the server.</param>
        public MinionUpdatedEventArgs(string minionId, IEnumerable<UpdatableMinionProperty> propertiesUpdated)
        {
            // The sequence is kept by reference and is not copied.
            MinionId = minionId;
            PropertiesUpdated = propertiesUpdated;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MinionUpdatedEventArgs"/> class.
        /// </summary>
        /// <param name="broadcast">Message broadcast received from the server.</param>
        internal MinionUpdatedEventArgs(SystemsManagementMinionUpdatedBroadcast broadcast)
        {
            MinionId = broadcast.Id;

            var propertiesUpdated = new List<UpdatableMinionProperty>();

            // Update names are matched without regard to case, so "Grains" and "GRAINS" both map
            // to Grains. Unknown names are skipped without an error, and a repeated name adds the
            // same value again.
            foreach (var updated in broadcast.Updates)
            {
                // ToLower uses the current culture, so the result can depend on the machine's
                // culture settings.
                switch (updated.ToLower())
                {
                    case "grains":
                        propertiesUpdated.Add(UpdatableMinionProperty.Grains);
                        break;

                    // The server reports property bag changes under the name "sysapi", which is
                    // the same field Minion reads its bags from.
                    case "sysapi":
                        propertiesUpdated.Add(UpdatableMinionProperty.PropertyBags);
                        break;

                    case "connected":
                        propertiesUpdated.Add(UpdatableMinionProperty.ConnectionInfo);
                        break;

                    case "packages":
                        propertiesUpdated.Add(UpdatableMinionProperty.Packages);
                        break;
                }
            }

            PropertiesUpdated = propertiesUpdated;
        }

        /// <summary>
        /// Gets the ID of the minion that was updated.
        /// </summary>
        public string MinionId { get; private set; }

        /// <summary>
        /// Gets the minion's properties that were updated.
        /// </summary>
        public IEnumerable<UpdatableMinionProperty> PropertiesUpdated { get; private set; }
    }
}
