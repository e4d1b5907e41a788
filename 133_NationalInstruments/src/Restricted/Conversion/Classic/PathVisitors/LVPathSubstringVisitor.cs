/*
 * Cuts a character range out of an LVPath's text and builds a new LVPath from it. Substring checks
 * the bounds against path.Length(), stores the start and length in the visitor, and lets the
 * path's kind choose how the result is wrapped. A null result or a caught exception becomes an
 * InvalidPath.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Restricted.Conversion.Classic.PathVisitors
{
    internal class LVPathSubstringVisitor : ILVPathVisitor
    {
        private LVPath _subString;
        /// <summary>
        /// Set by Substring before dispatch, and used by every Visit method with _length.
        /// </summary>
        private int _startIndex;
        private int _length;

        public void VisitRelativePath(RelativePath path)
        {
            _subString = LVPathHelper.CreateLVPath(path.ToString().Substring(_startIndex, _length));
        }

        public void VisitAbsolutePath(AbsolutePath path)
        {
            _subString = LVPathHelper.CreateLVPath(path.ToString().Substring(_startIndex, _length));
        }

        public void VisitPseudopath(Pseudopath path)
        {
            // Here the indexes count into the inner path's text only, and the prefix is put back
            // on the result.
            _subString = new Pseudopath(path.PathPrefix, LVPathHelper.CreateLVPath(path.Path.ToString().Substring(_startIndex, _length)));
        }

        public void VisitInvalidPath(InvalidPath path)
        {
            // The result stays an InvalidPath and keeps the original Reason.
            _subString = new InvalidPath(path.ToString().Substring(_startIndex, _length), path.Reason);
        }

        public void VisitInMemoryFilePath(InMemoryFilePath path)
        {
            _subString = LVPathHelper.CreateLVPath(path.ToString().Substring(_startIndex, _length));
        }

        public void VisitLLBPath(LLBPath path)
        {
            _subString = LVPathHelper.CreateLVPath(path.ToString().Substring(_startIndex, _length));
        }

        /// <summary>
        /// Retrieves a substring from a LVPath string.
        /// </summary>
        /// <param name="path">LVPath to retrieve substring from</param>
        /// <param name="startIndex">Character position from which to start retrieving characters</param>
        /// <param name="length">Length of the substring</param>
        /// <returns>The retrieved LVPath substring</returns>
        public static LVPath Substring(LVPath path, int startIndex, int length)
        {
            // Rejects negative values and ranges past the end. For a path of length 10, start 4
            // with length 6 passes, while start 5 with length 6 throws. This exception is raised
            // before the try, so it reaches the caller instead of becoming an InvalidPath.
            if (startIndex + length > path.Length() || startIndex < 0 || length < 0)
            {
                throw new ArgumentException("Substring arguments exceed the bounds of path:" + path);
            }

            var visitor = new LVPathSubstringVisitor();
            try
            {
                visitor._length = length;
                visitor._startIndex = startIndex;
                path.AcceptVisitor(visitor);
                // A Visit method that leaves the result null still yields an InvalidPath, never
                // null.
                return visitor._subString ??
                       new InvalidPath(path, new ArgumentException("Substring was null"));
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                return new InvalidPath(path, exception);
            }
        }
    }
}
