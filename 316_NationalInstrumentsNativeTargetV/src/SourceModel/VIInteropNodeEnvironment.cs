using System;

namespace NationalInstruments.NativeTarget.VI.SourceModel
{
    /// <summary>Defines the kind of Environment for a LabVIEW Interop node.</summary>
    public enum VIInteropNodeEnvironment
    {
        /// <summary>
        /// Interop with a LabVIEW app launch with advanced options.
        /// </summary>
        InstalledLabVIEW,

        /// <summary>
        /// Interop with a LabVIEW app that exposes itself as a VI Server.
        /// </summary>
        VIServerApplication
    }
}
