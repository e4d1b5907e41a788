using System;

namespace NationalInstruments.Skyline.MessageBus
{
    /// <summary>
    /// This static class is used to extend <see cref="Exception"/> objects to add functionalities.
    /// </summary>
    public static class ErrorExtensions
    {
        /// <summary>
        /// Returns an <see cref="Error"/> representing this <see cref="Exception"/>.
        /// </summary>
        /// <param name="ex">
        /// The exception.
        /// </param>
        /// <returns>
        /// An <see cref="Error"/> representing this <see cref="Exception"/>.
        /// </returns>
        public static Error ToError(this Exception ex)
        {
            // Every exception maps to ErrorCode.Unknown. Only the message text is kept; the
            // exception type, stack trace and inner exceptions are dropped.
            return new Error(ErrorCode.Unknown, new string[] { ex.Message });
        }
    }
}
