using NationalInstruments.Controls;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Header for ScriptMessageData.cs
    /// </summary>
    public struct ScriptMessageData
    {
        /// <summary>
        /// constructor
        /// </summary>
        /// <param name="message"></param>
        /// <param name="source"></param>
        /// <param name="line"></param>
        /// <param name="level"></param>
        public ScriptMessageData(string message, string source, int line, ScriptMessageLevel level)
        {
            Message = message;
            Source = source;
            Line = line;
            Level = level;
        }

        /// <summary>
        /// The message
        /// </summary>
        public string Message { get; }

        /// <summary>
        /// The source
        /// </summary>
        public string Source { get; }

        /// <summary>
        /// The source file name
        /// </summary>
        public string SourceFileName
        {
            get
            {
                // A null Source gives an empty file name rather than null.
                var sourceFileName = Source ?? string.Empty;

                if (sourceFileName.Contains("/"))
                {
                    // Keeps the text after the last '/', so "lib/util/a.js" gives "a.js".
                    // Backslashes are not treated as separators.
                    sourceFileName = sourceFileName.Substring(sourceFileName.LastIndexOf('/') + 1);
                }

                return sourceFileName;
            }
        }

        /// <summary>
        /// The line
        /// </summary>
        public int Line { get; }

        /// <summary>
        /// The level
        /// </summary>
        public ScriptMessageLevel Level { get; }

        /// <summary>
        /// Level as a debug message severity
        /// </summary>
        public DebugMessageSeverity LevelAsDebugMessageSeverity
        {
            get
            {
                switch (Level)
                {
                    case ScriptMessageLevel.Error:      return DebugMessageSeverity.Error;
                    case ScriptMessageLevel.Warning:    return DebugMessageSeverity.Warning;
                    case ScriptMessageLevel.Info:       return DebugMessageSeverity.Info;
                    // Any level other than the three named ones is reported as an error.
                    default:                            return DebugMessageSeverity.Error;
                }
            }
        }

        /// <summary>
        /// equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            // Equality covers the four stored fields only. SourceFileName and the mapped severity
            // are derived from them and are not compared.
            return (obj is ScriptMessageData) && (this == (ScriptMessageData)obj);
        }

        /// <summary>
        /// get hashcode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // XOR of the four field hashes, with null strings hashing as 0. Values equal under ==
            // therefore always hash alike.
            return (Message?.GetHashCode() ?? 0) ^ (Source?.GetHashCode() ?? 0) ^ Line.GetHashCode() ^ Level.GetHashCode();
        }

        /// <summary>
        /// ==
        /// </summary>
        /// <param name="this"></param>
        /// <param name="other"></param>
        /// <returns></returns>
        public static bool operator ==(ScriptMessageData @this, ScriptMessageData other)
        {
            // Strings compare by value with ordinal, case-sensitive rules, and two null strings
            // count as equal.
            return (@this.Message == other.Message) && (@this.Source == other.Source) && (@this.Line == other.Line) && (@this.Level == other.Level);
        }

        /// <summary>
        /// !=
        /// </summary>
        /// <param name="this"></param>
        /// <param name="other"></param>
        /// <returns></returns>
        public static bool operator !=(ScriptMessageData @this, ScriptMessageData other)
        {
            return !(@this == other);
        }
    }
}
