/*
 * Helpers for classic files. One turns a logical path into a pseudopath when possible and
 * otherwise into an absolute path. The other decides whether a file's contents can be used, which
 * is the case for non-loadable types or after a successful load.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Restricted.Conversion.Classic.FileTypes.Common
{
    internal static class ClassicFileExtensions
    {
        internal static bool TryResolveToPseudopathOrAbsolutePath(this ClassicFile callingFile, LVPath logicalPath,
            out LVPath absoluteOrPseudopath)
        {
            // A pseudopath needs no resolution and is returned as given.
            if (logicalPath.IsPseudopath())
            {
                absoluteOrPseudopath = logicalPath;
                return true;
            }

            if (callingFile.TryResolvePath(logicalPath, out var absoluteLVPath))
            {
                // Uses the pseudopath form of the resolved absolute path if one exists, otherwise
                // the absolute path itself.
                absoluteOrPseudopath = PathExtensions.ConvertPathToPseudopath(callingFile.Host, absoluteLVPath.ToString()) ?? absoluteLVPath;
                return true;
            }
            // If resolution fails, the out value is null and the method returns false.
            absoluteOrPseudopath = null;
            return false;
        }

        internal static bool ContentsAreUsable(this ClassicFile classicFile)
        {
            // Non-loadable file types count as usable without any load.
            return !classicFile.FileType.IsLoadable || classicFile.LoadResult == LoadResult.Success;
        }
    }
}
