using System;
using System.IO;

namespace NationalInstruments.MeasurementStudio.IO
{
    /// <summary>
    /// The exception thrown when a directory exists where none may.
    /// </summary>
    [Serializable]
    public class DirectoryFoundException : IOException
    {
        public DirectoryFoundException(string message) : base(message)
        {
        }
    }
}
