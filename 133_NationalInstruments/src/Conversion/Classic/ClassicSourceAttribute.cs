/*
 * Lets code elements carry one or more attributes that point back to a source file by its
 * depot-style path, with an optional symbol, line range and note. The path is checked against a
 * regular expression when the attribute is constructed. The line numbers are checked when they are
 * set. Both checks throw ArgumentException on bad input, and -1 stands for "no line given".
 */
using System;
using System.Text.RegularExpressions;
namespace NationalInstruments.Conversion.Classic
{
    /// <summary>
    /// Attribute used with event log to indicate the source of information.
    /// </summary>
    [System.AttributeUsage(
        AttributeTargets.Class |
        AttributeTargets.Struct |
        AttributeTargets.Enum |
        AttributeTargets.Constructor |
        AttributeTargets.Method |
        AttributeTargets.Property |
        AttributeTargets.Field |
        AttributeTargets.Interface |
        AttributeTargets.Parameter |
        AttributeTargets.ReturnValue |
        AttributeTargets.GenericParameter,
        AllowMultiple = true,
        Inherited = false)]
    public sealed class ClassicSourceAttribute : Attribute
    {
        /// <summary>
        /// Sentinel for an unset line number; the FirstLine and LastLine setters accept it as the
        /// only negative value.
        /// </summary>
        internal const int LineNumberNotSpecified = -1;

        public ClassicSourceAttribute(string perforcePath)
        {
            // Goes through the validating private setter, so a malformed path makes the attribute
            // constructor itself throw.
            PerforcePath = perforcePath;
            Symbol = String.Empty;
            _firstLine = LineNumberNotSpecified;
            _lastLine = LineNumberNotSpecified;
            Note = String.Empty;
        }


        #region Properties
        private string _perforcePath;
        public string PerforcePath
        {
            get { return _perforcePath; }
            private set
            {
                // The setter is private, so the constructor runs the only check; a null path
                // reaches Regex.IsMatch, which throws ArgumentNullException.
                if (!ValidatePerforcePath(value))
                    throw new ArgumentException("Invalid Perforce Path");
                _perforcePath = value;
            }
        }

        /// <summary>
        /// Ignoring case, a path needs an optional alphanumeric prefix ending in a colon, then
        /// "//", at least one folder segment ending in "/", a final name, and an optional "#"
        /// revision with no leading zero. For example, "//depot/a.vi#3" matches, while "//a.vi" (no
        /// folder) and "//depot/a.vi#0" do not.
        /// </summary>
        private static readonly Regex _validPerforcePath = 
            new Regex(@"^(?:[a-z0-9]+:)?//(?:[a-z0-9_.][a-z0-9_.-]*/)+[a-z0-9_.-]+(?:#[1-9][0-9]*)?$",
            RegexOptions.Compiled | RegexOptions.IgnoreCase);

        private static bool ValidatePerforcePath(string path)
        {
            return _validPerforcePath.IsMatch(path);
        }

        public string Symbol
        {
            get;
            set;
        }

        private int _firstLine;
        public int FirstLine
        {
            get { return _firstLine; }
            set
            {
                // For example, 0 and -1 are accepted, while -5 throws.
                if (value < 0 && value != LineNumberNotSpecified)
                    throw new ArgumentException("First Line should not be less than 0 (if not NoLine)");
                _firstLine = value;
            }
        }

        private int _lastLine;
        public int LastLine
        {
            get { return _lastLine; }
            set
            {
                if (value < 0 && value != LineNumberNotSpecified)
                    throw new ArgumentException("Last Line should not be less than 0 (if not NoLine)");
                _lastLine = value;
            }
        }

        public string Note
        {
            get;
            set;
        }
        #endregion
    }
}
