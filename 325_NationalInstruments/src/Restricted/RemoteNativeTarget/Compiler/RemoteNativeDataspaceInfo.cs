namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Object to hold dataspace info for remote Native front-panels.  Contains info received
    /// from the target about whether the dataspace needs to be updated, whether the dataspace
    /// is current, and if the dataspace is buffered.
    /// </summary>
    internal class RemoteNativeDataspaceInfo
    {
        /// <summary>
        /// Whether the dataspace needs to be updated on the remote target.
        /// </summary>
        internal bool ShouldUpdate { set; get; }

        /// <summary>
        /// Whether the dataspace is up to date on the remote target.
        /// </summary>
        internal bool UpToDate { set; get; }

        /// <summary>
        /// Whether the dataspace is buffered on the remote target or not.
        /// </summary>
        internal bool IsBuffered { set; get; }
    }
}
