/*
 * Reports whether an LVPath is rooted. Only absolute paths are tested with LongPath.IsPathRooted.
 * Relative, pseudo, invalid and in-memory paths are always false, and LLB paths defer to their LLB
 * file path. IsRooted returns false when a caught exception occurs.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Restricted.Conversion.Classic.PathVisitors
{
    internal class LVPathIsRootedVisitor : ILVPathVisitor
    {
        private bool _isRooted;

        public void VisitRelativePath(RelativePath path)
        {
            _isRooted = false;
        }

        public void VisitAbsolutePath(AbsolutePath path)
        {
            // The text is converted with GetValidPath before the rooted check is made.
            _isRooted = LongPath.IsPathRooted(path.ToString().GetValidPath());
        }

        public void VisitPseudopath(Pseudopath path)
        {
            _isRooted = false;
        }

        public void VisitInvalidPath(InvalidPath path)
        {
            _isRooted = false;
        }

        public void VisitInMemoryFilePath(InMemoryFilePath path)
        {
            _isRooted = false;
        }

        public void VisitLLBPath(LLBPath path)
        {
            // This visitor is dispatched again on the LLB file's path, so that path's own Visit
            // method sets _isRooted. An LLB inside an LLB would recurse the same way.
            path.PathToLLB.AcceptVisitor(this);
        }


        /// <summary>
        /// Determines whether the LVPath contains a root.
        /// </summary>
        /// <param name="path">LVPath for which to determine IsPathRooted</param>
        /// <returns>True if the path string contains a root directory, otherwise false.</returns>
        public static bool IsRooted(LVPath path)
        {
            var visitor = new LVPathIsRootedVisitor();
            try
            {
                path.AcceptVisitor(visitor);
                return visitor._isRooted;
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                return false;
            }
        }
    }
}
