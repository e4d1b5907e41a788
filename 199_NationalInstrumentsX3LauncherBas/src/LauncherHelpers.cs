/*
 * Resolves launcher paths against the folder of the running executable. Paths that start with the
 * root pseudopath are rebased onto that folder. The education/retail placeholder is then replaced
 * by the folder name for the current edition, which is detected once by checking whether the
 * education marker file exists. IniFilePath looks for the INI file beside the executable first,
 * then at the preferences location.
 */
using NationalInstruments.X3.ClientInterfaces;
using System.IO;
using System.Windows.Forms;
using NationalInstruments.X3.Shared;

namespace NationalInstruments.X3.LauncherBase
{
    public static class LauncherHelpers
    {
        public const string IniFileName = "MindstormsEV3.ini";

        private static readonly object _lockObject = new object();
        private static bool _isEducation;
        private static bool _isEducationDetermined;

        public static bool IsEducation
        {
            get
            {
                // The lock makes the one-time file check and its flag update atomic across
                // threads, and the result is cached for the life of the process.
                lock (_lockObject)
                {
                    if (!_isEducationDetermined)
                    {
                        // Calls AbsolutizePathCore rather than AbsolutizePath, because
                        // AbsolutizePath reads IsEducation and would recurse.
                        _isEducation = File.Exists(AbsolutizePathCore(Pseudopaths.EducationFilePath));
                        _isEducationDetermined = true;
                    }
                    return _isEducation;
                }

            }
        }

        public static string RootDirectory
        {
            get
            {
                return Path.GetDirectoryName(Application.ExecutablePath);
            }
        }


        public static string AbsolutizePath(string path)
        {
            path = AbsolutizePathCore(path);

            // Replace acts on every occurrence of the placeholder anywhere in the path, not only
            // on a whole folder segment.
            path = path.Replace(
                Pseudopaths.EducationRetailFolderName,
                IsEducation ? Pseudopaths.EducationFolderName : Pseudopaths.RetailFolderName);

            return path;
        }

        private static string AbsolutizePathCore(string path)
        {
            if (path.StartsWith(Pseudopaths.RootDirectory))
            {
                // Strips the pseudopath and any leading separator, so Path.Combine does not treat
                // the remainder as rooted and discard RootDirectory.
                path = path.Replace(Pseudopaths.RootDirectory, string.Empty).TrimStart(Path.DirectorySeparatorChar);
                path = Path.Combine(RootDirectory, path);
            }
            return path;
        }

        public static string IniFilePath
        {
            get
            {
                string path = Path.Combine(RootDirectory, IniFileName);
                if (File.Exists(path))
                {
                    return path;
                }
                path = Helpers.GetAndEnsurePathToPrefsFile(IniFileName);
                if (File.Exists(path))
                {
                    return path;
                }
                // Null means neither location holds the file, so ConfigTokens keeps its defaults.
                return null;
            }
        }
    }
}
