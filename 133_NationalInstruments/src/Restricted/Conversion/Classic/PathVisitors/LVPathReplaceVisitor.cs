using System;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Restricted.Conversion.Classic.PathVisitors
{
    /// <summary>
    /// Replaces all instances of a specified string with a new string.
    /// </summary>
    public class LVPathReplaceVisitor : ILVPathVisitor
    {
        /// <summary>
        /// Fields hold the arguments of the current Replace call, so each call creates a new
        /// visitor.
        /// </summary>
        private LVPath _updatedPath;
        private string _oldValue;
        private string _newValue;
        private StringComparison _comparisonType;

        public void VisitRelativePath(RelativePath path)
        {
            _updatedPath = LVPathHelper.CreateLVPath(path.ToString().Replace(_oldValue, _newValue, _comparisonType));
        }

        public void VisitAbsolutePath(AbsolutePath path)
        {
            _updatedPath = LVPathHelper.CreateLVPath(path.ToString().Replace(_oldValue, _newValue, _comparisonType));
        }

        public void VisitPseudopath(Pseudopath path)
        {
            // Only the inner path text is searched, so the prefix can never be matched or changed.
            _updatedPath = LVPathHelper.CreateLVPath(path.PathPrefix + path.Path.ToString().Replace(_oldValue, _newValue, _comparisonType));
        }

        public void VisitInvalidPath(InvalidPath path)
        {
            // The result is rebuilt from text by CreateLVPath, so an invalid path may come back as
            // another kind.
            _updatedPath = LVPathHelper.CreateLVPath(path.ToString().Replace(_oldValue, _newValue, _comparisonType));
        }

        public void VisitInMemoryFilePath(InMemoryFilePath path)
        {
            _updatedPath = LVPathHelper.CreateLVPath(path.ToString().Replace(_oldValue, _newValue, _comparisonType));
        }

        public void VisitLLBPath(LLBPath path)
        {
            // The whole LLB text, library and inner entry alike, is searched.
            _updatedPath = LVPathHelper.CreateLVPath(path.ToString().Replace(_oldValue, _newValue, _comparisonType));
        }

        /// <summary>
        /// Replaces all instances of an old value with a new value.
        /// </summary>
        /// <param name="path">String representing the path</param>
        /// <param name="oldValue">Specifies the string in the path string to replace</param>
        /// <param name="newValue">Specifies the string to replace it with</param>
        /// <param name="comparisonType">Strategy to use for string comparison</param>
        public static LVPath Replace(LVPath path, string oldValue, string newValue, StringComparison comparisonType)
        {
            // Null or empty paths come back unchanged, with no visitor run.
            if (path.IsNullOrEmpty())
            {
                return path;
            }

            var visitor = new LVPathReplaceVisitor();

            try
            {
                visitor._oldValue = oldValue;
                visitor._newValue = newValue;
                visitor._comparisonType = comparisonType;
                path.AcceptVisitor(visitor);
                return visitor._updatedPath;
            }
            catch (Exception exception) when (ExceptionHelper.ShouldExceptionBeCaught(exception))
            {
                // A failed replacement gives an InvalidPath holding the original text and the
                // exception.
                return new InvalidPath(path.LVPathToString(), exception);
            }
        }
    }
}
