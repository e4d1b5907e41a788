using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;

using NationalInstruments.Core.IO;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values
{
    /// <summary>
    /// Contains extension method for all the Path operations.
    /// </summary>
    public static class PathExtensions
    {
        /// <summary>
        /// Maps each pseudopath prefix to the folder name it stands for under a LabVIEW directory.
        /// Filled once in the static constructor.
        /// </summary>
        static readonly Dictionary<string,string> _pseudoPaths;

        private static IEnumerable<string> LabVIEWExtraVILibDirectoriesEnumerable(string labviewDirectory)
        {
            // The data directory comes from DefaultDataFileLocation in the first configuration
            // file found, falling back to "LabVIEW Data" under the user's documents folder.
            string labviewDataDirectory = null;
            if (!string.IsNullOrEmpty(labviewDirectory))
            {
                string configurationPath = ConfigurationPath(labviewDirectory);
                if (configurationPath != null)
                {
                    labviewDataDirectory = Restricted.Conversion.Classic.CurrentGenConfigurationReader.ReadCurrentGenConfigurationFileEntry(
                        configurationPath, "DefaultDataFileLocation");   
                }
            }
            if (string.IsNullOrEmpty(labviewDataDirectory))
            {
                labviewDataDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + 
                    @"\LabVIEW Data";
            }
            string[] bitSizes = {"(32-bit)","(64-bit)"};
            bool foundOne = false;
            string directory = null;
            // Newest year first, so callers that take the first existing match prefer the latest
            // version folder. For example, "2019(64-bit)" is checked before "2016(32-bit)".
            for (uint year = 2030; year >= 2016; year--)
            {
                foreach (string bitSize in bitSizes)
                {
                    directory = labviewDataDirectory + @"\" + year.ToString(CultureInfo.InvariantCulture) + bitSize;
                    //check that this directory actually exists before we return it, otherwise we can get duplicates that already exist in the 
                    //system's LV data directory with each approved add-on they install.
                    if (LongPathDirectory.Exists(directory))
                    {
                        foundOne = true;
                        yield return directory;
                    }
                }
            }
            //If we didn't find any potentials, return at least one so that we can get appropriate errors. User may want to create a version directory (such as 
            //"2011 (32-bit)" and put the add-on in that corresponding directory. A valid fallback would then be to throw that in the current directory and
            //make sure that there are not already any vi.libs in there.
            if (!foundOne)
            {
                // When nothing exists this is the last candidate tried, the 2016 64-bit folder.
                yield return directory;
            }
        }

        /// <summary>
        /// Looks for the configuration files in a fixed order, and the first one found wins.
        /// </summary>
        private static string ConfigurationPath (string directory)
        {
            if (directory == null)
                return null;

            string labviewIniPath = directory + @"\LabVIEW.ini";
            if (LongPathFile.Exists(labviewIniPath))
                return labviewIniPath;

            labviewIniPath = directory + @"\lvre.ini";
            if (LongPathFile.Exists(labviewIniPath))
                return labviewIniPath;

            labviewIniPath = directory + @"\lvde.ini";
            if (LongPathFile.Exists(labviewIniPath))
                return labviewIniPath;

            return null;
        }

        private static string[] LabVIEWExtraVILibDirectories(string[] labviewDirectories)
        {
            // Only the first LabVIEW directory is used to locate the data directory.
            return LabVIEWExtraVILibDirectoriesEnumerable(labviewDirectories?.FirstOrDefault()).ToArray();
        }

        private static string ChooseExistingOrFirstPath(string input, string pseudoPrefix, string pseudoPathSubDirectory, string labviewDirectories)
        {
            // labviewDirectories may hold several directories separated by semicolons.
            string[] directories = labviewDirectories.Split(';');
            if (pseudoPrefix == PathParser.ExtraVILibPrefix)
            {
                directories = LabVIEWExtraVILibDirectories(directories);
            }

            string firstPath = string.Empty;

            // With a single candidate directory the path is returned without checking the disk.
            bool useFirstPath = directories.Count() == 1;

            // Replace removes every occurrence of the prefix, not only the leading one.
            string subPath = Combine(pseudoPathSubDirectory, input.Replace(pseudoPrefix, string.Empty));

            foreach (string directory in directories)
            {
                string path =  LongPath.Combine(directory, subPath);

                // The second check passes the parent directory to a file-existence test, so it
                // matches only when that parent exists as a file.
                if (useFirstPath || LongPathFile.Exists(path) || LongPathFile.Exists(GetDirectoryName(path)))
                {
                    return path;

                }

                if (string.IsNullOrEmpty(firstPath))
                {
                    firstPath = path;
                }
            }

            // If nothing exists on disk, the first candidate is returned; with no directories the
            // result is empty.
            return firstPath;

        }

        /// <summary>
        /// Converts a Pseudopath object to an absolute path using the given labviewDirectory.
        /// </summary>
        /// <param name="pseudopath">Pseudopath.</param>
        /// <param name="labviewDirectory">LabVIEW directory path.</param>
        /// <returns>Actual path, or null if no LabVIEW directory is given.</returns>
        public static LVPath ConvertToAbsolutePath(this Pseudopath pseudopath, LVPath labviewDirectory)
        {
            if (labviewDirectory == null)
            {
                return null;
            }

            return ConvertPseudopathToPath(pseudopath, labviewDirectory);
        }

        /// <summary>
        /// Converts a pseudopath to the corresponding relative path if the pseudopath begins with a known prefix.
        /// labviewDirectory is the path to the LabVIEW directory. If the pseudopath is not understood the original path is returned.
        /// </summary>
        public static LVPath ConvertPseudopathToPath(LVPath input, LVPath labviewDirectory)
        {
            if (!input.IsPseudopath())
            {
                return input;
            }

            foreach (KeyValuePair<string, string> pseudoPath in _pseudoPaths)
            {
                // The matching here ignores case, like IsPseudopath and ParsePseudopath.
                if (input.StartsWith(pseudoPath.Key, StringComparison.OrdinalIgnoreCase))
                {
                    if (labviewDirectory == null)
                    {
                        throw new ArgumentException("Path was prefixed with " + pseudoPath.Key + " but no LabVIEW directory given");
                    }
                    // The first matching prefix in dictionary order is used.
                    string inputString = input.LVPathToString();
                    inputString = pseudoPath.Key + inputString.Substring(pseudoPath.Key.Length);
                    return ChooseExistingOrFirstPath(inputString, pseudoPath.Key, pseudoPath.Value, labviewDirectory.LVPathToString()).CreateLVPath();
                }
            }

            return input;
        }

        /// <summary>
        /// Does the given string represent a pseudopath.
        /// </summary>
        public static bool IsPseudopath(this string path)
        {
            // Restores the disk-encoded form first, so "\<prefix>..." is tested as "<prefix>...".
            path = CleanPseudopath(path);

            foreach (var pseudoPath in _pseudoPaths)
            {
                if (path.StartsWith(pseudoPath.Key, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            // A path under the program files LabVIEW folder also counts, even without a prefix.
            if (path.StartsWith(PathParser.ProgramFilesLabVIEWDirectory, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Tries to convert the given .NET string into a pseudopath. Throws if fails.
        /// </summary>
        public static Pseudopath ParsePseudopath(string path)
        {
            path = CleanPseudopath(path);

            foreach (var pseudoPath in _pseudoPaths)
            {
                if (path.StartsWith(pseudoPath.Key, StringComparison.OrdinalIgnoreCase))
                {
                    return new Pseudopath(pseudoPath.Key, path.Substring(pseudoPath.Key.Length));
                }
            }

            //See if this is a path which starts with LabVIEW.exe 
            if (path.StartsWith(PathParser.ProgramFilesLabVIEWDirectory, StringComparison.OrdinalIgnoreCase))
            {
                // Skips the LabVIEW folder segment, so afterExe begins at the folder below it,
                // such as vi.lib.
                int index = path.IndexOf('\\', path.IndexOf(@"LabVIEW", StringComparison.OrdinalIgnoreCase)) + 1;
                string afterExe = path.Substring(index);
                foreach (KeyValuePair<string, string> pseudoPath in _pseudoPaths)
                {
                    if (afterExe.StartsWith(pseudoPath.Value, StringComparison.OrdinalIgnoreCase))
                    {
                        // Drops the folder name and its separator, keeping the rest as the
                        // relative part.
                        return new Pseudopath(pseudoPath.Key, afterExe.Substring(afterExe.IndexOf('\\') + 1));
                    }
                }
            }

            throw new ArgumentException("Path is not a pseudopath.", "path");
        }

        private static string CleanPseudopath(string path)
        {
            if (path.StartsWith(@"\<", StringComparison.Ordinal))
            {
                // On disks the illegal character : was not allowed to be encoded in file names.
                // Instead > was used, i.e. "\\<builddir>\\foo".
                // We now need to restore the original path by simply replacing it  
                path = path.Replace (">\\", ">:\\");
                // Removes the leading backslash that the disk form added.
                return path.Substring(1);
            }
            return path;
        }

        /// <summary>
        /// Converts the path to a pseudopath if the path begins with the path to the lib.
        /// </summary>
        /// <param name="host">A valid composition host.</param>
        /// <param name="path">Path to convert to the pseudopath.</param>
        /// <returns>The converted pseudopath, or null if we couldn't find LabVIEW install info.</returns>
        public static Pseudopath ConvertPathToPseudopath(this ICompositionHost host, string path)
        {
            var info = host.GetSharedExportedValue<LabVIEWInstallationInfo>();

            LVPath labviewInstalledPath = info.GetCurrentLabVIEWInstalledPath(path.CreateLVPath());

            if (labviewInstalledPath == null)
            {
                return null;
            }

            // Removes the install path plus its separator, unless the install path already ends
            // with one.
            path = labviewInstalledPath.EndsWith(@"\", StringComparison.CurrentCulture) ?
                                path.Remove(0, labviewInstalledPath.Length()) : path.Remove(0, labviewInstalledPath.Length() + 1);

           

            // The first segment of the remaining path picks the prefix through the dictionary's
            // values.
            string retLabel = path.Split(LongPath.DirectorySeparatorChar)[0];

            if (_pseudoPaths.ContainsValue(retLabel))
            {
                // If two prefixes shared a folder, the first key in dictionary order would win.
                var label  = _pseudoPaths.Keys.FirstOrDefault(p => _pseudoPaths[p] == retLabel);
                if (label != null)
                    return new Pseudopath(label, path.Remove(0, retLabel.Length + 1));
            }

            return null;
        }

        /// <summary>
        /// Converts a pseudopath string to a string with the pseudopath prefix. If no conversion is possible, path is returned.
        /// No error is generated to support legacy code.
        /// </summary>
        /// <returns>True if the conversion was successful.</returns>
        public static bool TryConvertToPseudopath(this string path, out string convertedPath)
        {
            foreach (var pseudoPath in _pseudoPaths)
            {
                // A trailing separator is required, so "vi.libx\..." does not match "vi.lib".
                if (path.StartsWith(pseudoPath.Value + @"\", StringComparison.OrdinalIgnoreCase))
                {
                    convertedPath = pseudoPath.Key + path.Substring(pseudoPath.Value.Length + 1);
                    return true;
                }
            }

            convertedPath = path;
            return false;
        }

        /// <summary>
        /// Is it an API function in a LabVIEW library folder (VI.lib or alriren.lib).
        /// </summary>
        public static bool IsAPIFromLabVIEW(this LVPath pseudopath)
        {
            string prefix = pseudopath.GetPseudopathPrefix();
            return ((prefix != null) &&
                    (prefix == PathParser.VILibPrefix ||
                     prefix == PathParser.AlrirenLibPrefix));
        }

        /// <summary>
        /// Fills dictionary.
        /// </summary>
        static PathExtensions()
        {
            _pseudoPaths = new Dictionary<string, string>();

            _pseudoPaths[PathParser.VILibPrefix] = @"vi.lib";
            _pseudoPaths[PathParser.AlrirenLibPrefix] = @"alriren.lib";
            _pseudoPaths[PathParser.HelpDirectoryPrefix] = @"help";
            _pseudoPaths[PathParser.ResourcePrefix] = @"resource";
            // The empty folder name makes this prefix resolve to the LabVIEW directory itself.
            _pseudoPaths[PathParser.LVPrefix] = string.Empty;
            _pseudoPaths[PathParser.NISharedPrefix] = @"nishared";
            _pseudoPaths[PathParser.MenusPrefix] = @"menus";
            _pseudoPaths[PathParser.InstantiationCacheDirectoryPrefix] = @"instCache";
            _pseudoPaths[PathParser.UserLibPrefix] = @"user.lib";
            _pseudoPaths[PathParser.LibDirectoryPrefix] = "libdir";
            _pseudoPaths[PathParser.TopVIPrefix] = "topvi";
            _pseudoPaths[PathParser.FoundVIPrefix] = "foundvi";
            _pseudoPaths[PathParser.OperatingSystemDataDirectoryPrefix] = "osdatadir";
            _pseudoPaths[PathParser.ExtraVILibPrefix] = "ExtraVILib";
        }

        public static string GetFolderNameForPseudopathPrefix(this string prefix)
        {
            if (!_pseudoPaths.ContainsKey(prefix))
            {
                return null;
            }

            return _pseudoPaths[prefix];
        }

        public static string GetDirectoryName(string path)
        {
            // Placeholders keep the characters that LongPath would reject; they are put back
            // afterwards.
            path = LongPath.GetDirectoryName(IllegalPathCharacters.GetValidPath(path));
            return IllegalPathCharacters.RestoreCorrectPath(path);
        }

        public static string GetFileName(string path)
        {
            int index = path.LastIndexOf(LongPath.DirectorySeparatorChar);

            if (index < 0)
            {
                return path;
            }

            path = path.Substring(index + 1);

            return path;
        }

        public static string GetExtension(this string path)
        {
            int index = path.LastIndexOf('.');
            int pathIndex = path.LastIndexOf(LongPath.DirectorySeparatorChar);

            // A dot only counts in the last segment, so "a.b\c" has no extension and returns an
            // empty string.
            if (index < 0 || (pathIndex >= 0 && index < pathIndex))
            {
                return string.Empty;
            }

            path = path.Substring(index);

            return path;
        }

        public static string Combine(string path, string path2)
        {
            path = LongPath.Combine(IllegalPathCharacters.GetValidPath(path), IllegalPathCharacters.GetValidPath(path2));
            return IllegalPathCharacters.RestoreCorrectPath(path);
        }
        
        // Converts the absolute unix path to absolute windows path.
        // Doesn't check for paths to volumes with unix absolute paths to file systems and abs path to mac volumes.
        public static string ConvertAbsoluteUnixPathToAbsoluteWindowsPath(this string unixDiskPath)
        {
            // Splits on '/', joins the parts with '\', then inserts ':' after the first character,
            // so "/c/x/y" becomes "c:\x\y".
            return
                LongPath.Combine(
                                 unixDiskPath.Trim(LongPath.AltDirectorySeparatorChar).Split(LongPath.AltDirectorySeparatorChar))
                        .Insert(1,
                                new string(LongPath.VolumeSeparatorChar, 1));
        }
    }

    /// <summary>
    /// This is a General class to Store the extended Precision.
    /// </summary>
    /// <remarks>
    /// This is used in following places.
    /// 1) To parse the Block Diagram Strings for more accuracy.
    /// 2) To Store in Doubles.
    /// </remarks>
    public class ExtendedPrecisionValue  : IEquatable<ExtendedPrecisionValue>
    {
        /// <summary>
        /// Represents the Lower mantissa bit values for Extended Precision.
        /// </summary>
        public uint Low { get; set; }

        /// <summary>
        /// Represents the Higher mantissa bit values for Extended Precision.
        /// </summary>
        public uint High { get; set; }

        /// <summary>
        /// Represents the Exponent Value.
        /// </summary>
        public short Exponent { get; set; }

        /// <summary>
        /// Gets the Significand Value.
        /// </summary>
        public ulong Significand { get { return ((ulong)High << 32) | Low; } }


        public bool Equals(ExtendedPrecisionValue other)
        {
            if (other == null)
                return false;

            // The exponent and both mantissa words must all match for two values to be equal.
            return (Low == other.Low) && (High == other.High) && (Exponent == other.Exponent);
        }

        public override bool Equals(object obj)
        {
            ExtendedPrecisionValue other = obj as ExtendedPrecisionValue;

            return Equals(other);
        }

        public override int GetHashCode()
        {
            // XOR of the parts keeps the hash consistent with Equals.
            return (Low.GetHashCode() ^ High.GetHashCode() ^ Exponent.GetHashCode());
        }
    }
}
