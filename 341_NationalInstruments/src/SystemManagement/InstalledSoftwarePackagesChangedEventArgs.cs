using System;

using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Provides information about a change to the installed software packages.
    /// </summary>
    internal class InstalledSoftwarePackagesChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Returns the content whose installed software packages changed.
        /// </summary>
        public ISystemModelContent Content { get; }

        /// <summary>
        /// InstalledSoftwarePackagesChangedEventArgs constructor
        /// </summary>
        public InstalledSoftwarePackagesChangedEventArgs(ISystemModelContent content)
        {
            // Stored as given; a null content is not rejected here.
            Content = content;
        }
    }
}
