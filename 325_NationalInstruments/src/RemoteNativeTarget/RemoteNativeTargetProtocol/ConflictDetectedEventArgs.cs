using System;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    /// <summary>Event args class for conflict detected.</summary>
    public class ConflictDetectedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="conflictType">Type of conflict detected.</param>
        /// <param name="selectedResolution">The type of resolution selected by the user</param>
        public ConflictDetectedEventArgs(ConflictType conflictType, ConflictResolutionOption selectedResolution)
        {
            ConflictType = conflictType;
            SelectedResolution = selectedResolution;
        }

        /// <summary>
        /// The type of conflict detected
        /// </summary>
        public ConflictType ConflictType { get; }

        /// <summary>
        /// The type of resolution
        /// </summary>
        public ConflictResolutionOption SelectedResolution { get; }
    }
}
