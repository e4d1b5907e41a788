using System.Runtime.Serialization;

namespace NationalInstruments.RepositoryService.WebApi.Repository.Messages
{
    /// <summary>
    /// The type of a changed package state (new packages or upgrades to old packages).
    /// </summary>
    public enum PackageUpdateType
    {
        /// <summary>
        /// Add marks a package not present before, Upgrade a newer version of an existing one.
        /// </summary>
        [EnumMember(Value = "ADD")]
        Add,

        [EnumMember(Value = "UPGRADE")]
        Upgrade
    }
}
