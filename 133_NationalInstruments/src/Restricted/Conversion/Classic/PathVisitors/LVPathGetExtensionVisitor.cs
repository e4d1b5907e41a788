using System;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Restricted.Conversion.Classic.PathVisitors
{
    /// <summary>
    /// Retreives the file extension from an LVPath
    /// </summary>
    internal class LVPathGetExtensionVisitor : ILVPathVisitor
    {
        private string _extension;

        public void VisitRelativePath(RelativePath path)
        {
            _extension = LongPath.GetExtension(path.ToString());
        }

        public void VisitAbsolutePath(AbsolutePath path)
        {
            _extension = LongPath.GetExtension(path.ToString());
        }

        public void VisitPseudopath(Pseudopath path)
        {
            // Pseudopaths take the extension of their inner path only, so the prefix never affects
            // the result.
            _extension = path.Path.GetExtension();
        }

        public void VisitInvalidPath(InvalidPath path)
        {
            // GetValidPath makes the text acceptable to LongPath, and RestoreCorrectPath maps the
            // result back to the original characters.
            _extension = LongPath.GetExtension(path.ToString().GetValidPath()).RestoreCorrectPath();
        }

        public void VisitInMemoryFilePath(InMemoryFilePath path)
        {
            _extension = LongPath.GetExtension(path.ToString());
        }

        public void VisitLLBPath(LLBPath path)
        {
            // With no entry inside the library, the extension is that of the library file itself.
            if (path.PathInLLB.Length == 0)
            {
                _extension = path.PathToLLB.GetExtension();
            }
            else
            {
                _extension = LongPath.GetExtension(path.PathInLLB.GetValidPath()).RestoreCorrectPath();
            }
        }

        /// <summary>
        /// Returns the characters after the last '.' in the file name section of the path
        /// </summary>
        /// <param name="path">LVPath from which to retrieve the extension</param>
        /// <returns>File extension from path. If there is no extension, an empty string is returned.</returns>
        public static string GetExtension(LVPath path)
        {
            var visitor = new LVPathGetExtensionVisitor();
            try
            {
                path.AcceptVisitor(visitor);
                return visitor._extension;
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                // Any caught failure means "no extension", an empty string, the same as a path
                // without a dot.
                return string.Empty;
            }
        }
    }
}
