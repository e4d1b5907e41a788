using System;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Restricted.Conversion.Classic.PathVisitors
{
    /// <summary>
    /// Resolves an LVPath to a full path, using the optional resolver for relative paths and
    /// pseudopaths.
    /// </summary>
    internal class LVPathGetFullPathVisitor : ILVPathVisitor
    {
        private LVPath _fullPath;
        private IDependentPathResolver _pathResolver;

        public void VisitRelativePath(RelativePath path)
        {
            // If path resolver is null do the default handling of an absolute path
            if (_pathResolver == null)
            {
                // Without a resolver, relative paths resolve against the process current directory
                // through LongPath.GetFullPath.
                _fullPath = LVPathHelper.CreateLVPath(LongPath.GetFullPath(path.ToString()));
            }
            else
            {
                // The resolver's result is resolved again with the same resolver, so a relative
                // path that resolves to a pseudopath is also expanded.
                _fullPath = _pathResolver.ResolveRelativePath(path).GetFullPath(_pathResolver);
            }
        }

        public void VisitAbsolutePath(AbsolutePath path)
        {
            // Fix up the absolute paths
            var internalPath = path.ToString().GetValidPath();
            _fullPath =
                LVPathHelper.CreateLVPath(LongPath.GetFullPath(internalPath).RestoreCorrectPath());
        }

        public void VisitPseudopath(Pseudopath path)
        {
            // If we have no path resolver we cannot resolve pseudo-paths
            if (_pathResolver == null)
                throw new ArgumentException("_pathResolver must not be null to resolve a pseudopath");
            // A pseudopath always needs a resolver; the throw above becomes an InvalidPath in
            // GetFullPath.
            _fullPath = _pathResolver.ResolvePseudopath(path).GetFullPath(_pathResolver);
        }

        public void VisitInvalidPath(InvalidPath path)
        {
            // Invalid and in-memory paths are returned unchanged because they have no file-system
            // location.
            _fullPath = path;
        }

        public void VisitInMemoryFilePath(InMemoryFilePath path)
        {
            _fullPath = path;
        }

        public void VisitLLBPath(LLBPath path)
        {
            // The library part is resolved recursively with the same resolver before the inner
            // path is appended to it.
            var llbPath = path.PathToLLB.GetFullPath(_pathResolver).ToString();
            var localPath = path.PathInLLB.GetValidPath();
            _fullPath =
                LVPathHelper.CreateLVPath(LongPath.GetFullPath(LongPath.Combine(llbPath, localPath)).RestoreCorrectPath());
        }

        /// <summary>
        /// Retrieves the full path of an LVPath if it has one, which in this case
        /// is only when the LVPath is a Relative Path. Other path types return the
        /// same LVPath. Use the optional argument pathResolver to resolve other
        /// path types.
        /// </summary>
        /// <param name="path1">LVPath from which to retrieve the full path</param>
        /// <param name="pathResolver">Path resolver to assist with the retrieval of the full path</param>
        /// <returns>Returns the full path or an invalid path if needed</returns>
        public static LVPath GetFullPath(LVPath path1, IDependentPathResolver pathResolver)
        {
            var visitor = new LVPathGetFullPathVisitor();

            try
            {
                visitor._pathResolver = pathResolver;
                path1.AcceptVisitor(visitor);
                // A visitor that set nothing still yields an InvalidPath, so callers never get
                // null back.
                return visitor._fullPath ??
                       new InvalidPath(path1, new ArgumentException("full path was null"));
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                return new InvalidPath(path1, exception);
            }
        }
    }
}
