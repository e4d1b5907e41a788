using System.Globalization;
using System.IO;
using System.Linq;

namespace NationalInstruments.Core
{
    // Written new (declared in no part): the temporary folder of an application, where the shell keeps the transient
    // projects of single files (the recent-projects list leaves them out).

    /// <summary>The folders of an application's feature set.</summary>
    public static class ApplicationFeatureSetExtensions
    {
        /// <summary>
        /// Gets a copy of a feature set (351's test panel host gets its own): the feature set's own clone
        /// (<see cref="NationalInstruments.Composition.ICompositionFilter.Clone"/>), or the feature set itself when it makes none.
        /// </summary>
        public static IApplicationFeatureSet Clone(this IApplicationFeatureSet featureSet)
        {
            return (featureSet as NationalInstruments.Composition.ICompositionFilter)?.Clone() as IApplicationFeatureSet ?? featureSet;
        }

        /// <summary>
        /// Gets the application's folder of temporary files: the folder named after the application in the user's
        /// temporary folder.
        /// </summary>
        public static string ApplicationTempDirectory(this IApplicationFeatureSet featureSet)
        {
            return Path.Combine(Path.GetTempPath(), featureSet.ApplicationNameIdentifier ?? string.Empty);
        }

        /// <summary>
        /// Makes (if need be) the application's folder of temporary files (<see cref="ApplicationTempDirectory"/>) and
        /// gives its path.
        /// </summary>
        public static string CreateApplicationTempDirectory(this IApplicationFeatureSet featureSet)
        {
            var directory = featureSet.ApplicationTempDirectory();
            Directory.CreateDirectory(directory);
            return directory;
        }

        /// <summary>
        /// Gets the name of the language the application offers (<see cref="Shell.ApplicationFeatureSet.AvailableLanguages"/>; the
        /// installed cultures where the feature set is no ApplicationFeatureSet) that is closest to a culture (the culture itself,
        /// else its nearest parent); else the neutral resources language.
        /// </summary>
        /// <param name="featureSet">The feature set.</param>
        /// <param name="cultureName">The culture's name; null or empty for the current user interface culture.</param>
        /// <returns>The language's name.</returns>
        public static string FindClosestMatchingUICultureNameOrDefault(this IApplicationFeatureSet featureSet, string cultureName)
        {
            var languages = (featureSet as Shell.ApplicationFeatureSet)?.AvailableLanguages ?? LocalizationHelpers.GetAvailableCultures().Select(culture => culture.Name);
            var closest = languages.Select(name => new CultureInfo(name)).ToList()
                .FindClosestMatchingCultureInfo(string.IsNullOrEmpty(cultureName) ? null : new CultureInfo(cultureName));
            return closest?.Name ?? LocalizationHelpers.NeutralResourcesLanguageName;
        }

        /// <summary>
        /// Gets the command a menu shows for a command: the application's feature set may show it otherwise (its own image
        /// or weight, <see cref="Shell.ApplicationFeatureSet.PrePresentCommand"/>); else the command itself.
        /// </summary>
        public static ICommandEx PrePresentCommand(this IApplicationFeatureSet featureSet, ICommandEx command)
        {
            return featureSet is Shell.ApplicationFeatureSet applicationFeatureSet ? applicationFeatureSet.PrePresentCommand(command) : command;
        }

        /// <summary>Gets whether the application edits one document at a time (<see cref="Shell.ApplicationFeatureSet.SingleDocumentEditor"/>).</summary>
        public static bool IsSingleDocumentEditor(this IApplicationFeatureSet featureSet)
        {
            return (featureSet as Shell.ApplicationFeatureSet)?.SingleDocumentEditor ?? false;
        }

        extension(IApplicationFeatureSet featureSet)
        {
            /// <summary>Gets the name the application shows: the feature set's display name, else its name identifier.</summary>
            public string ApplicationDisplayName => (featureSet as Shell.ApplicationFeatureSet)?.ApplicationDisplayName ?? featureSet.ApplicationNameIdentifier;

            /// <summary>Gets the version of the application: the feature set's build number (its assembly's version).</summary>
            public System.Version ApplicationVersion => (featureSet as Shell.ApplicationFeatureSet)?.BuildNumber ?? featureSet.GetType().Assembly.GetName().Version;

            /// <summary>
            /// Gets the folder a new project is saved in when nothing else gives one: the folder named after the application
            /// in the user's documents folder.
            /// </summary>
            public string DefaultProjectSaveDirectory => Path.Combine(
                System.Environment.GetFolderPath(System.Environment.SpecialFolder.MyDocuments),
                featureSet.ApplicationNameIdentifier ?? string.Empty);
        }
    }
}
