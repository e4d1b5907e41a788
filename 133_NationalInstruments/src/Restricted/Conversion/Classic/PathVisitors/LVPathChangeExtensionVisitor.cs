/*
 * Changes the file extension of any LVPath while keeping its kind: each Visit method rebuilds the
 * same kind of path around the changed string and stores it in _newPath. The static
 * ChangeExtension creates a fresh visitor, sets the extension, dispatches, and returns _newPath,
 * or wraps the input in an InvalidPath when a caught exception occurs. Pseudopaths recurse into
 * their inner path and are rewrapped with the same prefix.
 */
using System;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Restricted.Conversion.Classic.PathVisitors
{
    internal class LVPathChangeExtensionVisitor : ILVPathVisitor
    {
        #region Construction

        #endregion

        #region Private Member Variables

        #region Path Visitation Results

        private LVPath _newPath;

        #endregion

        #region Incoming Arguements

        private string _extension;

        #endregion

        #endregion

        #region ILVPathVisitor Members

        public void VisitRelativePath(RelativePath path)
        {
            _newPath = new RelativePath(LongPath.ChangeExtension(path.ToString(), _extension));
        }

        public void VisitAbsolutePath(AbsolutePath path)
        {
            _newPath = new AbsolutePath(LongPath.ChangeExtension(path.ToString(), _extension));
        }

        public void VisitPseudopath(Pseudopath path)
        {
            // The recursive visit overwrites _newPath with the changed inner path, which is then
            // read back and wrapped, so these two lines must stay in this order.
            path.Path.AcceptVisitor(this);
            _newPath = new Pseudopath(path.PathPrefix, _newPath);
        }

        public void VisitInvalidPath(InvalidPath path)
        {
            // The string is converted by GetValidPath before LongPath.ChangeExtension and
            // converted back by RestoreCorrectPath afterwards, and the original exception is
            // carried into the new InvalidPath.
            _newPath =
                new InvalidPath(
                    IllegalPathCharacters.RestoreCorrectPath(
                        LongPath.ChangeExtension(IllegalPathCharacters.GetValidPath(path.ToString()), _extension)),
                    path.Exception);
        }

        public void VisitInMemoryFilePath(InMemoryFilePath path)
        {
            _newPath = new InMemoryFilePath(LongPath.ChangeExtension(path.ToString(), _extension), path.OriginatingDirectory);
        }

        public void VisitLLBPath(LLBPath path)
        {
            // An empty PathInLLB means the path names the LLB itself, so the LLB file's own
            // extension changes. Otherwise the last segment inside the LLB changes, and the result
            // is reparsed from its string by CreateLVPath.
            if (path.PathInLLB.Length == 0)
                _newPath = LVPathChangeExtensionVisitor.ChangeExtension(path.PathToLLB, _extension);
            else
                _newPath =
                    LVPathHelper.CreateLVPath(
                        IllegalPathCharacters.RestoreCorrectPath(
                            LongPath.ChangeExtension(IllegalPathCharacters.GetValidPath(path.ToString()), _extension)));
        }

        #endregion

        public static LVPath ChangeExtension(LVPath path, string extension)
        {
            LVPathChangeExtensionVisitor visitor = new LVPathChangeExtensionVisitor();
            try
            {
                // Must be set before AcceptVisitor because every Visit method reads it.
                visitor._extension = extension;

                path.AcceptVisitor(visitor);

                return visitor._newPath;
            }
            catch (Exception e)
            {
                if (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    return new InvalidPath(path, e);
                }
                else
                {
                    throw;
                }
            }
        }
    }
}
