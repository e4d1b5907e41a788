/*
 * Finds the root of an LVPath by visiting its concrete kind and storing the result in _pathRoot.
 * GetPathRoot returns that root, or an InvalidPath when the stored root is null or when a caught
 * exception occurs. In-memory paths always end up as an InvalidPath through that catch.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Restricted.Conversion.Classic.PathVisitors
{
    internal class LVPathGetPathRootVisitor : ILVPathVisitor
    {
        private LVPath _pathRoot;

        public void VisitRelativePath(RelativePath path)
        {
            _pathRoot = LVPathHelper.CreateLVPath(LongPath.GetPathRoot(path.ToString()));
        }

        public void VisitAbsolutePath(AbsolutePath path)
        {
            _pathRoot = LVPathHelper.CreateLVPath(LongPath.GetPathRoot(path.ToString()));
        }

        public void VisitPseudopath(Pseudopath path)
        {
            _pathRoot = LVPathHelper.CreateLVPath(LongPath.GetPathRoot(path.Path.ToString()));
        }

        public void VisitInvalidPath(InvalidPath path)
        {
            // An invalid input stays invalid: the root is wrapped in a new InvalidPath that
            // carries over the original Reason.
            _pathRoot =
                new InvalidPath(LongPath.GetPathRoot(path.Path.GetValidPath()).RestoreCorrectPath(), path.Reason);
        }

        public void VisitInMemoryFilePath(InMemoryFilePath path)
        {
            // GetPathRoot catches this and returns an InvalidPath for the in-memory path.
            throw new InvalidOperationException("InMemoryNamePaths don't have path roots");
        }

        public void VisitLLBPath(LLBPath path)
        {
            // Only the LLB file's path decides the root, and the path inside the LLB is ignored.
            _pathRoot = path.PathToLLB.GetPathRoot();
        }

        /// <summary>
        /// Retrieves the root drive of the path. For example, C:
        /// </summary>
        /// <param name="path">LVPath from which to retrieve the path root</param>
        /// <returns>Returns the drive portion of the path name or an Invalid Path</returns>
        public static LVPath GetPathRoot(LVPath path)
        {
            var visitor = new LVPathGetPathRootVisitor();
            try
            {
                path.AcceptVisitor(visitor);
                // A Visit method that leaves the root null still yields an InvalidPath, never
                // null.
                return visitor._pathRoot ??
                       new InvalidPath(path, new ArgumentException("Path Root was null"));
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                return new InvalidPath(path, exception);
            }
        }
    }
}
