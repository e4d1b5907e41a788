using System;

namespace NationalInstruments.SourceModel.Shell
{
    /// <summary>
    /// These are GUIDs that represent the IDs we've assigned to our various
    /// persistence technologies.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "IDs", Justification = "TODO")]
    public static class StandardStorageTypeIDs
    {
        /// <summary>
        /// The ID of the FileStorage persistence technology.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "ID", Justification = "TODO")]
        public static readonly Guid FileStorageID = new Guid("{D0DB184B-DE37-4616-8C10-8FCB5D0F5665}");
    }
}
