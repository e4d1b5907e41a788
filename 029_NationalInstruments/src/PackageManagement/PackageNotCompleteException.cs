using System;

namespace NationalInstruments.PackageManagement
{
    /// <summary>
    /// Thrown by <see cref="PackageMetadataBuilder.Build"/> when the package's data is missing or contradicts itself.
    /// </summary>
    public sealed class PackageNotCompleteException : Exception
    {
        /// <summary>
        /// Creates the exception with its message.
        /// </summary>
        public PackageNotCompleteException(string message)
            : base(message)
        {
        }
    }
}
