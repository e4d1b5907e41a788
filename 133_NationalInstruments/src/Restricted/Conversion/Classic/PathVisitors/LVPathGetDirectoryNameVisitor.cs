/*
 * Computes the parent directory of an LVPath by cutting its text at the last backslash and
 * rebuilding an LVPath through LVPathHelper.CreateLVPath. GetDirectoryName makes a fresh visitor
 * for each call and lets the path dispatch to the Visit method for its kind. That method stores
 * its result in _directoryName. Any exception that ExceptionHelper allows to be caught becomes an
 * InvalidPath holding the original path text.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Restricted.Conversion.Classic.PathVisitors
{
    internal class LVPathGetDirectoryNameVisitor : ILVPathVisitor
    {
        /// <summary>
        /// Written by whichever Visit method the path dispatches to and read once by
        /// GetDirectoryName.
        /// </summary>
        private LVPath _directoryName;

        public void VisitRelativePath(RelativePath path)
        {
            _directoryName = LVPathHelper.CreateLVPath(GetParent(path.ToString()));
        }

        public void VisitAbsolutePath(AbsolutePath path)
        {
            _directoryName = LVPathHelper.CreateLVPath(GetParent(path.Path));
        }

        public void VisitPseudopath(Pseudopath path)
        {
            // An empty inner path is rejected here, and GetDirectoryName turns the exception into
            // an InvalidPath.
            if (path.Path.ToString().Length == 0)
            {
                throw new InvalidOperationException("Can't get the parent of a pseudopath with no internal path");
            }

            var childPath = path.Path.ToString();
            // Only the inner path is trimmed and the prefix is put back, so the parent stays under
            // the same prefix.
            _directoryName = LVPathHelper.CreateLVPath(path.PathPrefix + GetParent(childPath));
        }

        public void VisitInvalidPath(InvalidPath path)
        {
            _directoryName = LVPathHelper.CreateLVPath(GetParent(path.ToString()));
        }

        public void VisitInMemoryFilePath(InMemoryFilePath path)
        {
            // In-memory paths always produce an LVPath built from an empty string.
            _directoryName = LVPathHelper.CreateLVPath(string.Empty);
        }

        public void VisitLLBPath(LLBPath path)
        {
            _directoryName = LVPathHelper.CreateLVPath(GetParent(path.ToString()));
        }

        private static string GetParent(string path)
        {
            // Returns the text before the last backslash, or an empty string when there is none. A
            // rooted path whose only trailing backslash sits in the first three characters also
            // gives empty, so "C:\" (index 2, length 3) has no parent, while "C:\a" (index 2,
            // length 4) gives "C:".
            var index = path.LastIndexOf("\\", StringComparison.OrdinalIgnoreCase);
            var isPathRootedWithTrailingSlash = index <= 2 && index + 1 == path.Length &&
                              LongPath.IsPathRooted(path.GetValidPath());
            return isPathRootedWithTrailingSlash ? string.Empty : index < 0 ? string.Empty : path.Substring(0, index);
        }

        /// <summary>
        /// Retreives the directory name from a given LVPath.
        /// </summary>
        /// <param name="path">LVPath from which to retrieve the the directory name</param>
        /// <returns>Directory name if exits, otherwise an empty string</returns>
        public static LVPath GetDirectoryName(LVPath path)
        {
            var visitor = new LVPathGetDirectoryNameVisitor();
            try
            {
                path.AcceptVisitor(visitor);
                return visitor._directoryName;
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                return new InvalidPath(path.LVPathToString(), exception);
            }
        }
    }
}
