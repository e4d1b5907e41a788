/*
 * Extracts the last component of an LVPath as a string by visiting its concrete kind. GetFileName
 * makes a new visitor for each call, dispatches through AcceptVisitor and returns the stored
 * _fileName. It returns an empty string for any exception that ExceptionHelper lets it catch.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Restricted.Conversion.Classic.PathVisitors
{
    /// <summary>
    /// Returns the file name from an LVPath
    /// </summary>
    internal class LVPathGetFileNameVisitor : ILVPathVisitor
    {
        private string _fileName;

        public void VisitRelativePath(RelativePath path)
        {
            _fileName = LongPath.GetFileName(path.Path);
        }

        public void VisitAbsolutePath(AbsolutePath path)
        {
            _fileName = LongPath.GetFileName(path.Path);
        }

        public void VisitPseudopath(Pseudopath path)
        {
            _fileName = path.Path.GetFileName();
        }

        public void VisitInvalidPath(InvalidPath path)
        {
            // The invalid path's text goes through GetValidPath before LongPath parses it, and the
            // resulting name goes through RestoreCorrectPath before it is stored.
            _fileName = LongPath.GetFileName(path.Path.GetValidPath()).RestoreCorrectPath();
        }

        public void VisitInMemoryFilePath(InMemoryFilePath path)
        {
            // Uses the full string form of the in-memory path rather than a separate inner path.
            _fileName = LongPath.GetFileName(path.ToString());
        }

        public void VisitLLBPath(LLBPath path)
        {
            // An LLB path with an empty inner path takes the name of the LLB file itself.
            // Otherwise the name comes from the path inside the LLB, converted the same way as for
            // invalid paths.
            if (path.PathInLLB.Length == 0)
            {
                _fileName = path.PathToLLB.GetFileName();
            }
            else
            {
                _fileName = LongPath.GetFileName(path.PathInLLB.GetValidPath()).RestoreCorrectPath();
            }
        }

        /// <summary>
        /// Returns the last part of an LVPath
        /// </summary>
        /// <param name="path">LVPath from which to retrieve the file name</param>
        /// <returns>Returns the the last part of an LVPath or an empty string</returns>
        public static string GetFileName(LVPath path)
        {
            var visitor = new LVPathGetFileNameVisitor();
            try
            {
                path.AcceptVisitor(visitor);
                return visitor._fileName;
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                return string.Empty;
            }
        }
    }
}
