using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using NationalInstruments.X3.ClientInterfaces;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.Base
{
    /// <summary>
    /// Provides the version information read from the version file.
    /// </summary>
    [Export]
    [PartMetadataAttribute("ForRootCatalog", null)]
    public class VersionProvider : IPartImportsSatisfiedNotification
    {
        [Import]
        public IClient Client { get; set; }

        public Version Version { get; set; }

        /// <summary>
        /// Education Guid
        /// </summary>
        public Guid EducationGuid { get; set; }
        /// <summary>
        /// Retail Guid
        /// </summary>
        public Guid RetailGuid { get; set; }

        public Guid FWEducationGuid { get; set; }

        public Guid FWRetailGuid { get; set; }

        /// <summary>
        /// Reads the properties from the version file.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Client is injected by composition, so the path can only be resolved here, after
            // imports are satisfied, and not in the constructor.
            string path = Client.AbsolutizePath(Pseudopaths.VersionFilePath);

            // File.OpenRead throws if the version file is missing, so this part then fails to
            // compose. The stream is disposed even if parsing throws.
            using (FileStream versionFileStream = File.OpenRead(path))
            {
                // Fills this object's properties from the file, so Version and the Guids hold file
                // values only after composition.
                ConfigTokensUtility.GetPropertiesFromStream(this, versionFileStream);
            }
        }
    }
}
