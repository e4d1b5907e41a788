using System.IO;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Written new (declared in no part): whether a document has localized strings, which 351's VI document asks before
    /// it shows its localization group.
    /// </summary>
    public static class LocalizationServices
    {
        /// <summary>
        /// Gets whether the envoy's file has localized strings: a strings dictionary of the file in a culture folder beside
        /// it (where 364's GetLocalizedStringsDictionaryFromCultureFolder loads them from).
        /// </summary>
        /// <param name="envoy">The envoy of the document.</param>
        /// <returns>True when a culture folder beside the file holds its strings.</returns>
        public static bool HasLocalizableDocument(Envoy envoy)
        {
            var filePath = envoy?.GetFilePath();
            var directory = string.IsNullOrEmpty(filePath) ? null : Path.GetDirectoryName(filePath);
            if (string.IsNullOrEmpty(directory) || !Directory.Exists(directory))
            {
                return false;
            }
            var dictionaryFileName = Path.GetFileName(filePath) + LocalizedStringsDictionary.FileExtension;
            return Directory.EnumerateDirectories(directory)
                .Where(LocalizationHelpers.IsCultureDirectory)
                .Any(cultureDirectory => File.Exists(Path.Combine(cultureDirectory, dictionaryFileName)));
        }
    }
}
