using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.X3.App
{
    /// <summary>
    /// Storage Manager Unique IDs
    /// Try to documented the origin of each unique id such that none are duplicated.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "IDs", Justification = "TODO")]
    public static class X3StorageIDs
    {
        /// <summary>
        /// Local Storage Manager
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public const string LocalStorageManagerID = "{618EB4AF-0278-4CC9-ACFF-0A7390BD24EB}";
    }
}
