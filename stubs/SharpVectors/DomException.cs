// Stand-in for SharpVectors' DomException: raised when an SVG document cannot be read.
using System;

namespace SharpVectors.Dom
{
    /// <summary>
    /// An SVG document could not be read.
    /// </summary>
    public class DomException : Exception
    {
        public DomException(string message)
            : base(message)
        {
        }

        public DomException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }
}
