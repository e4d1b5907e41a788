/*
 * Joins a second LVPath onto a first, choosing the join by the first path's kind. The static
 * Combine returns the second path unchanged when it is rooted or a pseudopath; otherwise it hands
 * that path to a fresh visitor whose Visit method writes _combinedPath. A null result, or a caught
 * exception, becomes an InvalidPath built from the first path. The private string Combine performs
 * most joins and normalizes rooted results with GetFullPath.
 */
using System;
using System.Diagnostics;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Restricted.Conversion.Classic.PathVisitors
{
    internal class LVPathCombineVisitor : ILVPathVisitor
    {
        #region Construction

        #endregion

        #region Private Member Variables

        #region Resulting Value from Visit(...)

        /// <summary>
        /// The path resulting from joining the visited path with the second path
        /// </summary>
        private LVPath _combinedPath;

        #endregion

        #region Incoming Arguments to Visit(...)

        /// <summary>
        /// The second path to join with the first.
        /// </summary>
        private LVPath _path2;

        #endregion

        #endregion

        #region ILVPathVisitor Members

        public void VisitRelativePath(RelativePath path)
        {
            // Relative and absolute paths are joined the same way, as strings, and CreateLVPath
            // decides the kind of the result.
            _combinedPath = LVPathHelper.CreateLVPath(Combine(path.ToString(), _path2.ToString()));
        }

        public void VisitAbsolutePath(AbsolutePath path)
        {
            _combinedPath = LVPathHelper.CreateLVPath(Combine(path.ToString(), _path2.ToString()));
        }

        public void VisitPseudopath(Pseudopath path)
        {
            // Only the inner path is joined; the prefix is then prepended to the string, and
            // CreateLVPath parses the result back into a path.
            _combinedPath = LVPathHelper.CreateLVPath(path.PathPrefix + Combine(path.Path.ToString(), _path2.ToString()));
        }

        public void VisitInvalidPath(InvalidPath path)
        {
            // Keeps the result invalid and carries over the reason; path.Path is already a string
            // here.
            _combinedPath = new InvalidPath(Combine(path.Path, _path2.ToString()), path.Reason);
        }

        public void VisitInMemoryFilePath(InMemoryFilePath path)
        {
            // The static Combine catches this and returns an InvalidPath when
            // ExceptionHelper.ShouldExceptionBeCaught accepts the exception; otherwise it
            // propagates.
            throw new InvalidOperationException("Can't combine InMemoryNamePaths");
        }

        public void VisitLLBPath(LLBPath path)
        {
            // For an LLB inside a pseudopath, the LLB path, the path within it and the second path
            // are joined as plain strings and the prefix is re-added. Any other LLB path is joined
            // from its full string form without GetFullPath.
            if (LVPathHelper.IsPseudopath(path))
            {
                Pseudopath pseudopath = path.PathToLLB as Pseudopath;
                if (pseudopath != null)
                {
                    string pathToLLB = IllegalPathCharacters.GetValidPath(pseudopath.Path.ToString());
                    string pathInLLB = IllegalPathCharacters.GetValidPath(path.PathInLLB);
                    _combinedPath = LVPathHelper.CreateLVPath(
                        pseudopath.PathPrefix +
                        IllegalPathCharacters.RestoreCorrectPath(LongPath.Combine(pathToLLB, pathInLLB, _path2.ToString())));
                }
                else
                {
                    _combinedPath = new InvalidPath(path.ToString() + _path2.ToString());
                    Debug.Assert(false, "If it is a pseudopath, the value had better be an InvalidPath.");
                }
            }
            else
            {
                string pathToLLB = IllegalPathCharacters.GetValidPath(path.ToString());
                _combinedPath = LVPathHelper.CreateLVPath(IllegalPathCharacters.RestoreCorrectPath(LongPath.Combine(pathToLLB, _path2.ToString())));
            }

            Debug.Assert(_combinedPath != null, "Someone didn't set the ivar in implementing class to be used as a return value");
        }

        #endregion

        /// <summary>
        /// Example: C:\a joined with ..\b is rooted, so it goes through LongPath.GetFullPath; x
        /// joined with y is not rooted and comes back as x\y. If GetFullPath throws a caught
        /// exception, the unnormalized join is returned.
        /// </summary>
        private string Combine(string path1, string path2)
        {
            string path1WithCorrectExtensions = IllegalPathCharacters.GetValidPath(path1);
            string path2WithCorrectExtensions = IllegalPathCharacters.GetValidPath(path2);
            string joinedPath = LongPath.Combine(path1WithCorrectExtensions, path2WithCorrectExtensions);
            string fullPath = joinedPath;
            try
            {
                if (LongPath.IsPathRooted(joinedPath))
                {
                    fullPath = LongPath.GetFullPath(joinedPath);
                }
            }
            catch (Exception e)
            {
                if (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    fullPath = joinedPath;
                }
                else
                {
                    throw;
                }
            }
            return IllegalPathCharacters.RestoreCorrectPath(fullPath);

        }

        public static LVPath Combine(LVPath path1, LVPath path2)
        {
            try
            {
                Verifier.VerifyArgumentIsNotNull(path1, "path1");
                Verifier.VerifyArgumentIsNotNull(path2, "path2");

                // A rooted or pseudopath second argument wins outright, so path1 is never visited
                // in that case.
                if (LVPathHelper.IsPathRooted(path2) || LVPathHelper.IsPseudopath(path2))
                {
                    return path2;
                }

                LVPathCombineVisitor visitor = new LVPathCombineVisitor();
                visitor._path2 = path2;
                path1.AcceptVisitor(visitor);
                // Guards against a Visit method that leaves _combinedPath unset.
                return visitor._combinedPath ?? new InvalidPath(path1, new ArgumentException("Combined path was null"));
            }
            catch (Exception e)
            {
                if (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    return new InvalidPath(path1, e);
                }
                else
                {
                    throw;
                }
            }
        }
    }
}
