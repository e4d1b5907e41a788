/*
 * Rewrites the wildcard characters in an LVPath into fixed text and rebuilds a path of the same
 * kind. Relative paths keep UpDirectories and ContainsDotSlash, pseudopaths keep their prefix,
 * in-memory paths keep OriginatingDirectory, and LLB paths change only the inner part. Invalid
 * paths throw, and ResolveWildcards(LVPath) turns that throw, like any other caught exception,
 * into an InvalidPath.
 */
using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Restricted.Conversion.Classic.PathVisitors
{
    internal class LVPathResolveWildcardsVisitor : ILVPathVisitor
    {
        private LVPath _updatedPath;

        public void VisitRelativePath(RelativePath path)
        {
            // Only the stored Path text is rewritten, and the up-directory count and dot-slash
            // flag are copied unchanged.
            _updatedPath = new RelativePath(ResolveWildcards(path.Path), path.UpDirectories, path.ContainsDotSlash);
        }

        public void VisitAbsolutePath(AbsolutePath path)
        {
            _updatedPath = new AbsolutePath(ResolveWildcards(path.ToString()));
        }

        public void VisitPseudopath(Pseudopath path)
        {
            _updatedPath = new Pseudopath(path.PathPrefix, ResolveWildcards(path.Path.ToString()));
        }

        public void VisitInvalidPath(InvalidPath path)
        {
            // Caught in ResolveWildcards(LVPath), which returns an InvalidPath wrapping this
            // exception.
            throw new InvalidOperationException("Can't Resolve Wildcards on an invalid path");
        }

        public void VisitInMemoryFilePath(InMemoryFilePath path)
        {
            _updatedPath = new InMemoryFilePath(ResolveWildcards(path.ToString()), path.OriginatingDirectory);
        }

        public void VisitLLBPath(LLBPath path)
        {
            // The LLB file path is reused as is, and wildcards are resolved only in the path
            // inside the LLB.
            _updatedPath = new LLBPath(path.PathToLLB, ResolveWildcards(path.PathInLLB));
        }

        /// <summary>
        /// The order matters. "**" is replaced before any single "*", since otherwise it would
        /// become "6464". An extension of exactly ".*" becomes ".dll" before the remaining stars
        /// are replaced. For example, "lib**.*" first becomes "lib_64.*" and then "lib_64.dll",
        /// while "a*.x" becomes "a64.x".
        /// </summary>
        private static string ResolveWildcards(string path)
        {
            if (path.Contains("**"))
            {
                path = path.Replace("**", "_64");
            }

            // This is an exact, case-sensitive comparison, so only an extension of ".*" is changed
            // here.
            if (path.GetExtension().Equals(".*"))
            {
                path = LongPath.ChangeExtension(path, ".dll");
            }

            if (path.Contains("*"))
            {
                path = path.Replace("*", "64");
            }

            return path;
        }

        /// <summary>
        /// Changes wildcard references "**" or a single "*" in a filename to either _64 or 64.
        /// </summary>
        /// <param name="path">LVPath to resolve wildwards from</param>
        /// <returns>LVPath with wildcard references resolved</returns>
        public static LVPath ResolveWildcards(LVPath path)
        {
            var visitor = new LVPathResolveWildcardsVisitor();
            try
            {
                path.AcceptVisitor(visitor);
                return visitor._updatedPath;
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                return new InvalidPath(path, exception);
            }
        }
    }
}
