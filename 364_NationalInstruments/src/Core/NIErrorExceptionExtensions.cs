namespace NationalInstruments.Core
{
    /// <summary>
    /// Helpers for <see cref="NIErrorException"/>.
    /// </summary>
    public static class NIErrorExceptionExtensions
    {
        /// <summary>
        /// This code is compared against ErrorCode only; a real OutOfMemoryException is not
        /// detected here.
        /// </summary>
        private const int OutOfMemoryErrorCode = 2;

        /// <summary>
        /// Gets whether the exception reports an out of memory error.
        /// </summary>
        /// <param name="exception">The exception.</param>
        public static bool IsOutOfMemoryException(this NIErrorException exception)
        {
            // Throws NullReferenceException for a null exception, since it is called as an
            // extension method.
            return exception.ErrorCode == OutOfMemoryErrorCode;
        }
    }
}
