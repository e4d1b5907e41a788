/*
 * Holds the LabVIEW install paths for four versions, a mapping file path, a package file ID and an
 * output directory used to validate a mapping file. An extension method reports whether any of the
 * version paths was given.
 */
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.Conversion.SourceMapping
{
    internal class MappingFileValidationSettings
    {
        public LVPath LabVIEW2017Path { get; set; }

        public LVPath LabVIEW2018Path { get; set; }

        public LVPath LabVIEW2019Path { get; set; }

        public LVPath LabVIEW2020Path { get; set; }

        public string MappingFilePath { get; set; }

        public string PackageFileId { get; set; }

        public LVPath OutputDirectory { get; set; }
    }

    internal static class MappingFileValidationSettingsExtensions
    {
        /// <summary>
        /// Returns true as soon as one of the four version paths is non-null. It ignores
        /// MappingFilePath, PackageFileId and OutputDirectory, and returns false when all four
        /// paths are null.
        /// </summary>
        public static bool AreLabVIEWPathsSpecifiedExplicitly(this MappingFileValidationSettings settings)
        {
            return settings.LabVIEW2017Path != null ||
                   settings.LabVIEW2018Path != null ||
                   settings.LabVIEW2019Path != null ||
                   settings.LabVIEW2020Path != null;
        }
    }
}
