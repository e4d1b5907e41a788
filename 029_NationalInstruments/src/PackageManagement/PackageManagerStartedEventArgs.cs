using System;
using System.Diagnostics;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Encapsulates data related to the event of starting the Package Manager.
    /// </summary>
    public sealed class PackageManagerStartedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the process whose executable file was started.
        /// </summary>
        public Process Process { get; }
        /// <summary>
        /// Internal so only this assembly raises the event; the process is stored as given without
        /// checking it for null.
        /// </summary>
        internal PackageManagerStartedEventArgs(Process process)
        {
            Process = process;
        }
    }
}
