using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.LLB;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Conversion.Classic.Runner
{
    /// <summary>
    /// Methods for handling the loading of files from disk.
    /// </summary>
    public static class FileLoader
    {
        /// <summary>
        /// Given a path, loads the stream at that path. Either a file on disk or in an LLB.
        /// </summary>
        /// <param name="path">The path to the stream.</param>
        /// <param name="host">The <see cref="ICompositionHost" />.</param>
        /// <returns>A stream at the given path. Callers are expected to dispose the stream.</returns>
        public static Stream LoadFile(LVPath path, ICompositionHost host)
        {
            // An LLB path is read from the parsed archive only when its container is rooted and is
            // not an existing directory. Otherwise it falls through to a plain disk read.
            LLBPath llbPath = path as LLBPath;
            if (llbPath != null && LVPathHelper.IsPathRooted(llbPath.PathToLLB) && 
                (!LongPathDirectory.Exists(llbPath.PathToLLB.ToString())))
            {
                // The archive is loaded and cached through the file manager, and this blocks until
                // that finishes.
                Archive parsedLLB = GetFile(llbPath.PathToLLB, host) as Archive;
                // If the container did not parse as an Archive, the path is read from disk below.
                if (parsedLLB != null)
                {
                    var fileName = LVPathHelper.GetFileName(path);
                    // A missing member or a failed archive gives null without trying the disk.
                    if (parsedLLB.LoadResult == LoadResult.Success && parsedLLB.FileNames.Contains(fileName))
                    {
                        return parsedLLB.GetFileStream(fileName);
                    }
                    return null;
                }
            }

            var systemPath = LVPathHelper.LVPathToString(path);
            // Null means nothing was found. Callers must handle null as well as dispose the
            // stream.
            if (LongPathFile.Exists(systemPath))
            {
                return LongPathFile.OpenRead(systemPath);
            }

            return null;
        }

        /// <summary>
        /// Loads the given file and returns the resulting <see cref="ClassicFile"/>.
        /// </summary>
        /// <remarks>This should only be used on the main thread to avoid deadlocking the application.</remarks>
        /// <param name="path">The path to the file to load.</param>
        /// <param name="host">The <see cref="ICompositionHost" /> to use when loading the file.</param>
        /// <returns>The parsed <see cref="ClassicFile"/></returns>
        public static ClassicFile GetFile(LVPath path, ICompositionHost host)
        {
            Verifier.VerifyArgumentIsNotNull(path, "path");
            // Result blocks until the load completes. Load errors are recorded on the file, but
            // other exceptions, such as a non-rooted path, arrive wrapped in AggregateException.
            return host.GetSharedExportedValue<ClassicFileManager>().LoadClassicFileAsync(path).Result;
        }

        /// <summary>
        /// Loads the given file and returns the resulting <see cref="ClassicFile"/>.
        /// </summary>
        /// <param name="path">The path to the file to load.</param>
        /// <param name="host">The <see cref="ICompositionHost" /> to use when loading the file.</param>
        /// <returns>The parsed <see cref="ClassicFile"/></returns>
        public static async Task<ClassicFile> GetFileAsync(LVPath path, ICompositionHost host)
        {
            Verifier.VerifyArgumentIsNotNull(path, "path");
            // Unlike GetFile, awaiting rethrows exceptions unwrapped.
            return await host.GetSharedExportedValue<ClassicFileManager>().LoadClassicFileAsync(path);
        }
    }
}
