/*
 * Decides whether an LVPath names an existing directory, with one Visit method per path kind
 * writing the result into _exists. The static DirectoryExists creates a fresh visitor, sets the
 * host and resolver, dispatches, and returns the flag, or false on a caught exception. Relative
 * paths are tried as given and then through the resolver, and pseudopaths only through the
 * resolver. LLB paths are checked on disk and then inside the LLB.
 */
using System;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.Restricted.Conversion.Classic.PathVisitors
{
    internal class LVPathDirectoryExistsVisitor : ILVPathVisitor
    {
        #region Construction

        #endregion

        #region Private Member Variables

        #region Resulting Value from Visit(...)

        /// <summary>
        /// Whether the visited path exists as a directory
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
            // Tried as given first, which relies on the process's current directory, before
            // falling back to the resolver.
            _exists = LongPathDirectory.Exists(path.ToString());
            if (!_exists && _pathResolver != null)
            {
                LVPath resolvedPath = _pathResolver.ResolveRelativePath(path);
                if (resolvedPath is InvalidPath)
                    _exists = false;
                else
                    _exists = LongPathDirectory.Exists(resolvedPath.ToString());
            }
        }

        public void VisitAbsolutePath(AbsolutePath path)
        {
            _exists = LongPathDirectory.Exists(path.ToString());
        }

        public void VisitPseudopath(Pseudopath path)
        {
            // Without a resolver, or when resolution gives an InvalidPath, _exists stays at its
            // default false.
            if (_pathResolver != null)
            {
                LVPath resolvedPath = _pathResolver.ResolvePseudopath(path);
                if (!(resolvedPath is InvalidPath))
                    _exists = LongPathDirectory.Exists(resolvedPath.ToString());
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
            // Checks the full path as a plain directory first, then inside the LLB; this visitor
            // passes true where LVPathFileExistsVisitor passes false. An InvalidPath full path
            // leaves false.
            LVPath fullPath = LVPathHelper.GetFullPath(path, _pathResolver);
            if (!(fullPath is InvalidPath))
            {
                _exists = LongPathDirectory.Exists(fullPath.ToString());
                if (!_exists)
                {
                    _exists = LVPathHelper.PathInLLBExists(path, _host, _pathResolver, true);
                }
            }
        }

        #endregion

        public static bool DirectoryExists(LVPath path, ICompositionHost host, IDependentPathResolver pathResolver)
        {
            // A fresh visitor per call means no result or argument carries over between queries.
            LVPathDirectoryExistsVisitor visitor = new LVPathDirectoryExistsVisitor();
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
