using System;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Exceptions for all locked Elements
    /// </summary>
    public class LockedElementException : Exception
    {
        /// <inheritdoc />
        public LockedElementException() : base()
        {
        }

        /// <inheritdoc />
        public LockedElementException(string message) : base(message)
        {
        }    

        /// <inheritdoc />
        public LockedElementException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
