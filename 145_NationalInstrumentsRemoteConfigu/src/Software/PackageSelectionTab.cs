namespace NationalInstruments.RemoteConfiguration.Wpf.Software
{
    /// <summary>
    /// Denotes the tabs available for display in the package selection <see cref="SoftwareDialogPage"/>.
    /// </summary>
    public enum PackageSelectionTab
    {
        /// <summary>
        /// Indicates the operation being offered to the user is to add new feeds or packages to the target.
        /// </summary>
        Add,

        /// <summary>
        /// Indicates the operation being offered to the user is to update existing feeds or packages on the target.
        /// </summary>
        Update,

        /// <summary>
        /// Indicates the operation being offered to the user is to remove existing feeds or packages on the target.
        /// </summary>
        Remove,
    }
}
