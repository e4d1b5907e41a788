namespace NationalInstruments.SystemModel
{
#region Using Directives

    using System.ComponentModel.Composition;
    using NationalInstruments.Core;

#endregion

    /// <summary>
    /// Defines properties that look up common directories on the Linux platform.
    /// </summary>
    [Export(typeof(ICommonDirectoryLookup))]
    [PartMetadata("SupportedOS", OSType.Linux)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LinuxCommonDirectoryLookup : ICommonDirectoryLookup
    {
        /// <inheritdoc/>
        public string FirmwareRootDirectory
        {
            // The path is fixed and does not depend on the machine or user.
            get { return "/usr/share"; }
        }
    }
}
