using System;
using System.IO;

namespace NationalInstruments.MeasurementStudio.IO
{
    /// <summary>
    /// The exception thrown when a file exists where none may.
    /// </summary>
    [Serializable]
    public class FileFoundException : IOException
    {
        public FileFoundException(string message) : base(message)
        {
        }
    }
}
