using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace NationalInstruments.X3.ClientInterfaces
{
    /// <summary>
    /// Defines the pseudopaths used by X3 to access files indirectly.
    /// </summary>
    /// <remarks>
    /// Pseudopaths are sometimes simply absolute paths, or file names without a directory at all, and other times
    /// they are a directory name (possibly with a GUID in it) 
    /// followed by an absolute path in some known directory, followed by any sub-directory
    /// names, followed by the file name.  This structure is resolved by AbsolutizePathCore
    /// to produce the actual (non-pseudo) path at which that file is to be found.
    /// </remarks>
    public static class Pseudopaths
    {
        /// <summary>
        /// Marker that starts every install-relative pseudopath; AbsolutizePathCore swaps it for
        /// the real install root. Changing the value breaks every stored pseudopath built from it.
        /// </summary>
        public static string RootDirectory
        {
            get { return "install_guid_{4CEC99BA-000F-4886-AE03-F4795910A926}"; }
        }

        /// <summary>
        /// Placeholder segment that AbsolutizePathCore swaps for the Education or Retail folder
        /// name, so one pseudopath serves both editions.
        /// </summary>
        public static string EducationRetailFolderName
        {
            get { return "education_retail_guid_{1C90F292-32F0-4532-A077-357312F1AEB0}"; }
        }

        public static string EducationFolderName
        {
            get { return "Education"; }
        }

        public static string RetailFolderName
        {
            get { return "Retail"; }
        }

        public static string MacFolderName
        {
            get { return "Mac"; }
        }

        public static string WindowsFolderName
        {
            get { return "Windows"; }
        }


        #region Directories

        /// <summary>
        /// The root OOBResources directory.
        /// </summary>
        public static string OOBResourcesDirectory
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "OOBResources"); }
        }

        public static string SilverlightOOBResourcesDirectory
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Silverlight", "OOBResources"); }
        }

        /// <summary>
        /// The root Resources directory.
        /// </summary>
        public static string ResourcesDirectory
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources"); }
        }

        /// <summary>
        /// The root Languages directory.
        /// </summary>
        public static string LanguagesDirectory
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Silverlight", "Languages"); }
        }

        /// <summary>
        /// Keys are the app's language names and values are lowercase folder or culture names.
        /// Several keys map to a specific region, for example "es" to "es-ar" and "pt" to "pt-br".
        /// </summary>
        private static Dictionary<string, string> _languageMapping = new Dictionary<string, string>
        {
            { "ar", "ar" },
            { "da", "da-dk" },
            { "de", "de-de" },
            { "en-GB", "en-gb" },
            { "en-US", "en-us" },
            { "es", "es-ar" },
            { "fr", "fr-fr" },
            { "it", "it-it" },
            { "ja", "ja-jp" },
            { "ko", "ko-kr" },
            { "nb-NO", "nb-no" },
            { "nl", "nl-nl" },
            { "pt", "pt-br" },
            { "ru", "ru-ru" },
            { "sv", "sv-se" },
            { "zh-Hans", "zh-cn" }
        };

        /// <summary>
        /// Throws KeyNotFoundException for any language not listed in the mapping, including a case
        /// variant such as "en-gb", because the dictionary uses the default case-sensitive
        /// comparer. A null language throws ArgumentNullException.
        /// </summary>
        public static string MapLanguage(string language)
        {
            return _languageMapping[language];
        }

        /// <summary>
        /// The root Help Resources directory.
        /// </summary>
        public static string EditorHelpDirectory
        {
            // Ends in the edition placeholder, so it only becomes a real path after
            // AbsolutizePathCore has run.
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "EditorHelp", Pseudopaths.EducationRetailFolderName); }
        }

        /// <summary>
        /// The root Brick-Help-Images Resources directory.
        /// </summary>
        public static string BrickResourcesDirectory
        {
            get { return Path.Combine(Pseudopaths.ResourcesDirectory, "BrickResources", Pseudopaths.EducationRetailFolderName); }
        }

        /// <summary>
        /// The root Blocks Resources directory.
        /// </summary>
        public static string BlocksDirectory
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "Blocks"); }
        }

        public static string LEGOBlocksDirectory
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "Blocks", LEGOModuleFolderName); }
        }

        /// <summary>
        /// The root Plugins directory.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Plugins", Justification = "TODO")]
        public static string PluginsCommonDirectory
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Silverlight", "Plugins"); }
        }

        /// <summary>
        /// The root Tools directory.
        /// </summary>
        public static string ToolsCommonDirectory
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Silverlight", "Tools"); }
        }

        /// <summary>
        /// The root Plugins directory for this edition.
        /// </summary>
        public static string PluginsEducationRetailSpecificDirectory
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Silverlight", "Plugins", Pseudopaths.EducationRetailFolderName); }
        }

        /// <summary>
        /// The root Projects directory.
        /// </summary>
        public static string ProjectsDirectory
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "ContentPacks", Pseudopaths.EducationRetailFolderName); }
        }

        public static string InternalProjectsDirectory
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "InternalContentPacks"); }
        }

        /// <summary>
        /// The root MyBlocks directory.
        /// </summary>
        public static string MyBlocksDirectory
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "MyBlocks"); }
        }

        /// <summary>
        /// The root directory for the webserver to serve content from.
        /// </summary>
        public static string WebServerDirectory
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "WebContent"); }
        }

        /// <summary>
        /// The root directory for the built-in block images.
        /// </summary>
        public static string BuiltinBlockImagesDirectory
        {
            // Yields RootDirectory\Resources\Blocks\LEGO\images, the same path as
            // LEGOBlocksDirectory followed by BlockImagesFolderName.
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "Blocks", Pseudopaths.LEGOModuleFolderName, Pseudopaths.BlockImagesFolderName); }
        }


        public static string LauncherLocalizationDirectory
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "LauncherLocalization"); }
        }

        #endregion Directories

        #region Files

        /// <summary>
        /// The path to the rsc file for waiting for debugger to attach.
        /// </summary>
        public static string WaitForDebuggerFilePath
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "WaitForDebugger.rsc"); }
        }

        /// <summary>
        /// The rsc file for the education data contained in the engine.rsc .resource file.
        /// </summary>
        public static string EducationFilePath
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "Engine", "education.rsc"); }
        }

        /// <summary>
        /// The rsc file for the developer data contained in the engine.rsc .resource file.
        /// </summary>
        public static string DeveloperFilePath
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "Engine", "developer.rsc"); }
        }

        /// <summary>
        /// The rsc file for the secret image data contained in the engine.rsc .resource file.
        /// </summary>
        public static string SecretImagesFilePath
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "Engine", "engine.rsc"); }
        }

        /// <summary>
        /// The rsc file for the teacher data contained in the engine.rsc .resource file.
        /// </summary>
        public static string TeacherFilePath
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "Engine", "teacher.rsc"); }
        }

        /// <summary>
        /// The rsc file for the datalogging data contained in the engine.rsc .resource file.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Datalogging", Justification = "No")]
        public static string DataloggingFilePath
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "Engine", "datalogging.rsc"); }
        }


        /// <summary>
        /// The rsc file for the version info contained in the engine.rsc .resource file.
        /// </summary>
        public static string VersionFilePath
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "Engine", "version.rsc"); }
        }

        public static string AutoUpdateFilePath
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "Engine", "autoupdate.rsc"); }
        }

        public static string FirmwareDirectory
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "Firmware", Pseudopaths.EducationRetailFolderName); }
        }

        public static string DefaultConfigFilePath
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "DefaultConfig", Pseudopaths.EducationRetailFolderName); }
        }

        public static string CachedConfigDirectory
        {
            // Unlike the other paths, this is already an absolute local path and contains no
            // RootDirectory marker. Under LocalApplicationData it becomes LEGO\MINDSTORMS
            // EV3\config.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), Pseudopaths.LEGOModuleFolderName, "MINDSTORMS EV3", "config"); }
        }

        /// <summary>
        /// The downloaded web config, one file per edition in CachedConfigDirectory; callers append
        /// ".&lt;language&gt;.xml".
        /// </summary>
        public static string CachedConfigFile
        {
            get { return Path.Combine(Pseudopaths.CachedConfigDirectory, Pseudopaths.EducationRetailFolderName); }
        }

        /// <summary>
        /// The urls file: a UrlInfo root holding Urls and LocaleMappings.
        /// </summary>
        public static string UrlsFile
        {
            get { return Path.Combine(Pseudopaths.RootDirectory, "Resources", "urls.xml"); }
        }

        public const string BlocksXmlFileName = "blocks.xml";

        public const string BlocksMutationXmlFileName = "blocksmutation.xml";

        #endregion Files

        #region Folders

        /// <summary>
        /// Folder name for the LEGO-specific module.
        /// </summary>
        public const string LEGOModuleFolderName = "LEGO";

        /// <summary>
        /// Folder name for the LEGO-specific help resources.
        /// </summary>
        public const string ModuleHelpFolderName = "help";

        public const string ModuleStringsFolderName = "strings";

        public const string BlockImagesFolderName = "images";

        public const string NonLocalizedFolderName = "nonlocalized";

        #endregion Folders

        /// <summary>
        /// Resolves a pseudopath in two steps. First a leading RootDirectory marker is replaced
        /// with rootDirectory. Then every edition placeholder is replaced with "Education" or
        /// "Retail". A path without the marker still gets the edition substitution. A null path
        /// throws. Callers that don't know the edition yet pass no educationVersion (Retail).
        /// </summary>
        public static string AbsolutizePathCore(string path, string rootDirectory, bool educationVersion = false)
        {
            // The prefix check ignores case, and so does the removal of the marker below.
            if (path.StartsWith(Pseudopaths.RootDirectory, StringComparison.OrdinalIgnoreCase))
            {
                // Replaces every occurrence of the marker, not only the leading one.
                path = Regex.Replace(path, Regex.Escape(Pseudopaths.RootDirectory), string.Empty, RegexOptions.IgnoreCase);
                // Strips the leftover separator. Otherwise Path.Combine would see a rooted second
                // argument and drop rootDirectory. For example, "install_guid_{...}\Resources"
                // becomes "Resources" and then rootDirectory\Resources.
                path = path.TrimStart(Path.DirectorySeparatorChar);
                path = Path.Combine(rootDirectory, path);
            }

            // Worked example: with educationVersion true,
            // "...\ContentPacks\education_retail_guid_{...}" becomes "...\ContentPacks\Education".
            var editionDirectory = educationVersion ? Pseudopaths.EducationFolderName : Pseudopaths.RetailFolderName;
            if (!string.IsNullOrEmpty(Pseudopaths.EducationRetailFolderName))
            {
                path = path.Replace(Pseudopaths.EducationRetailFolderName, editionDirectory);
            }

            return path;
        }

        #region Network Configure

        public static string EducationWebConfigFile
        {
            get { return @"https://config.education.example/v1/ev3_desktop_edu"; }
        }

        public static string RetailWebConfigFile
        {
            get { return @"https://config.education.example/v1/ev3_desktop_retail"; }
        }

        #endregion Network Configure
    }
}
