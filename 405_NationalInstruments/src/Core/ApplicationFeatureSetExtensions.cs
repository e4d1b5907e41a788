using System.IO;

namespace NationalInstruments.Core
{
    // Written new (declared in no part): the temporary folder of an application, where the shell keeps the transient
    // projects of single files (the recent-projects list leaves them out).

    /// <summary>The folders of an application's feature set.</summary>
    public static class ApplicationFeatureSetExtensions
    {
        /// <summary>
        /// Gets the application's folder of temporary files: the folder named after the application in the user's
        /// temporary folder.
        /// </summary>
        public static string ApplicationTempDirectory(this IApplicationFeatureSet featureSet)
        {
            return Path.Combine(Path.GetTempPath(), featureSet.ApplicationNameIdentifier ?? string.Empty);
        }
    }
}
