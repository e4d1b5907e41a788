using System;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Data of the event of the package manager user interface exiting (written new from its callers: the store item
    /// installer reads whether the run installed or removed anything).
    /// </summary>
    public sealed class PackageManagerExitedEventArgs : EventArgs
    {
        /// <summary>
        /// Makes the event data.
        /// </summary>
        /// <param name="performedAnyTransaction">Whether the run installed, updated or removed any package.</param>
        public PackageManagerExitedEventArgs(bool performedAnyTransaction)
        {
            PerformedAnyTransaction = performedAnyTransaction;
        }

        /// <summary>Gets whether the run installed, updated or removed any package.</summary>
        public bool PerformedAnyTransaction { get; }
    }
}
