/*
 * Extracts the last component of an LVPath without its extension by visiting the path's concrete
 * kind. GetFileNameWithoutExtension makes a new visitor for each call, lets the path dispatch to
 * one Visit method that fills _fileName, and returns that value. Any exception that
 * ExceptionHelper lets it catch yields an empty string instead.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Restricted.Conversion.Classic.PathVisitors
{
    internal class LVPathGetFileNameWithoutExtensionVisitor : ILVPathVisitor
    {
        /// <summary>
        /// Holds the name without its extension, despite the field name matching the plain
        /// file-name visitor.
        /// </summary>
        private string _fileName;

        public void VisitRelativePath(RelativePath path)
        {
            _fileName = LongPath.GetFileNameWithoutExtension(path.Path);
        }

        public void VisitAbsolutePath(AbsolutePath path)
        {
            _fileName = LongPath.GetFileNameWithoutExtension(path.Path);
        }

        public void VisitPseudopath(Pseudopath path)
        {
            _fileName = path.Path.GetFileNameWithoutExtension();
        }

        public void VisitInvalidPath(InvalidPath path)
        {
            // The text is passed through GetValidPath before LongPath parses it, and the result is
            // passed back through RestoreCorrectPath.
            _fileName =
                LongPath.GetFileNameWithoutExtension(path.Path.GetValidPath()).RestoreCorrectPath();
        }

        public void VisitInMemoryFilePath(InMemoryFilePath path)
        {
            _fileName = LongPath.GetFileNameWithoutExtension(path.ToString());
        }

        public void VisitLLBPath(LLBPath path)
        {
            // With an empty inner path the LLB file's own name is used. For example, an LLB with
            // no inner path gives the LLB's name without its extension.
            if (path.PathInLLB.Length == 0)
            {
                _fileName = path.PathToLLB.GetFileNameWithoutExtension();
            }
            else
            {
                // Otherwise the inner path is converted, parsed and restored the same way as for
                // invalid paths.
                _fileName =
                    LongPath.GetFileNameWithoutExtension(path.PathInLLB.GetValidPath()).RestoreCorrectPath();
            }
        }

        /// <summary>
        /// Returns the file name of the specified path string without the extension
        /// </summary>
        /// <param name="path">LVPath from which to retrieve the file name</param>
        /// <returns>File name of path without the extension, or an empty string</returns>
        public static string GetFileNameWithoutExtension(LVPath path)
        {
            var visitor = new LVPathGetFileNameWithoutExtensionVisitor();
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
