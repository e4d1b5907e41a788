using System;

namespace NationalInstruments.Comparison
{
    /// <summary>
    /// An error of a comparison that the compare application reports to the user (see CompareErrorHandlingUtility);
    /// a message tagged "[Internal Error]" is logged only.
    /// </summary>
    [Serializable]
    public class CompareException : Exception
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="CompareException"/> class.
        /// </summary>
        public CompareException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompareException"/> class with the error that caused it.
        /// </summary>
        public CompareException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The two files of a comparison are of different types (the file is removed from the compare project after a failed refresh).
    /// </summary>
    [Serializable]
    public class FileTypeNotSameCompareException : CompareException
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FileTypeNotSameCompareException"/> class.
        /// </summary>
        public FileTypeNotSameCompareException(string message)
            : base(message)
        {
        }
    }
}
