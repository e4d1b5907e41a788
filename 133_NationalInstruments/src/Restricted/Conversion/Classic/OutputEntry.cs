/*
 * Holds one conversion output as an immutable value: a path, a NextGenFilePath, an absolute
 * QualifiedName and the message log for that output.
 */
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Core;


namespace NationalInstruments.Restricted.Conversion.Classic
{
    /// <summary>
    /// Fields are assigned only in the constructor, so an entry never changes after creation;
    /// default(OutputEntry) leaves both paths and the log null.
    /// </summary>
    internal struct OutputEntry
    {
        private readonly string _path;
        private readonly string _nextGenFilePath;
        private readonly QualifiedName _absoluteQualifiedName;
        private readonly IMessageLog _messageLog;

        public OutputEntry(string path, string nextGenFilePath, QualifiedName absoluteQualifiedName, IMessageLog messageLog)
        {
            _path = path;
            _nextGenFilePath = nextGenFilePath;
            _absoluteQualifiedName = absoluteQualifiedName;
            _messageLog = messageLog;
        }

        public string Path { get { return _path; } }

        public string NextGenFilePath { get { return _nextGenFilePath; } }

        public QualifiedName AbsoluteQualifiedName { get { return _absoluteQualifiedName; } }

        public IMessageLog MessageLog { get { return _messageLog; } }
    }
}
