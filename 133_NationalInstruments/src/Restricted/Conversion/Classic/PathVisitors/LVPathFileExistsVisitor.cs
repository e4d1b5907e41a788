/*
 * Decides whether an LVPath names an existing file, mirroring the directory visitor with file
 * checks. The static FileExists creates a fresh visitor, sets the host and resolver, dispatches,
 * and returns _exists, or false on a caught exception. Relative paths are tried as given and then
 * through the resolver, while pseudopaths work only with a resolver. In-memory paths always count
 * as existing, and invalid paths never do.
 */
using System;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.Conversion.Classic.PathVisitors
{
    sealed internal class LVPathFileExistsVisitor : ILVPathVisitor
    {
        #region Construction

        #endregion

        #region Private Member Variables

        #region Resulting Value from Visit(...)

        /// <summary>
        /// Whether the visited path exists as a file
        /// </summary>
        private bool _exists;

        #endregion

        #region Incoming Arguments to Visit(...)

        private ICompositionHost _host;

        /// <summary>
        /// Resolves relative paths and pseudopaths
        /// </summary>
        private IDependentPathResolver _pathResolver;

        #endregion

        #endregion

        #region ILVPathVisitor Members

        public void VisitRelativePath(RelativePath path)
        {
            // Tried as given first, which depends on the process's current directory, then through
            // the resolver if one was supplied.
            _exists = LongPathFile.Exists(path.ToString());
            if (!_exists && _pathResolver != null)
            {
                LVPath resolvedPath = _pathResolver.ResolveRelativePath(path);
                if (resolvedPath is InvalidPath)
                    _exists = false;
                else
                    _exists = LongPathFile.Exists(resolvedPath.ToString());
            }
        }

        public void VisitAbsolutePath(AbsolutePath path)
        {
            _exists = LongPathFile.Exists(path.ToString());
        }

        public void VisitPseudopath(Pseudopath path)
        {
            // Without a resolver, or when resolution gives an InvalidPath, _exists stays at its
            // default false.
            if (_pathResolver != null)
            {
                LVPath resolvedPath = _pathResolver.ResolvePseudopath(path);
                if (!(resolvedPath is InvalidPath))
                    _exists = LongPathFile.Exists(resolvedPath.ToString());
            }
        }

        public void VisitInvalidPath(InvalidPath path)
        {
            _exists = false;
        }

        public void VisitInMemoryFilePath(InMemoryFilePath path)
        {
            // InMemory paths exist because they're inside a VI, which we've already opened
            _exists = true;
        }

        public void VisitLLBPath(LLBPath path)
        {
            // An InvalidPath full path leaves false. Otherwise the path is checked inside the LLB
            // first, with false passed to PathInLLBExists, and then as a plain file on disk.
            LVPath fullPath = LVPathHelper.GetFullPath(path, _pathResolver);
            if (!(fullPath is InvalidPath))
            {
                _exists = LVPathHelper.PathInLLBExists(path, _host, _pathResolver, false) || LongPathFile.Exists(fullPath.ToString());
            }
        }

        #endregion

        public static bool FileExists(LVPath path, ICompositionHost host, IDependentPathResolver pathResolver)
        {
            // A fresh visitor per call keeps each query's host, resolver and result separate.
            LVPathFileExistsVisitor visitor = new LVPathFileExistsVisitor();
            try
            {
                visitor._host = host;
                visitor._pathResolver = pathResolver;
                path.AcceptVisitor(visitor);

                return visitor._exists;
            }
            catch (Exception e)
            {
                if (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    return false;
                }
                else
                {
                    throw;
                }
            }
        }
    }
}
