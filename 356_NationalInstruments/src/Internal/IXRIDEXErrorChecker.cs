namespace NationalInstruments.Internal
{
    internal sealed class IXRIDEXErrorChecker
    {
        /// <summary>
        /// Check return value for IXRIDEX error, throw NIException if an error occurred
        /// </summary>
        /// <param name="status">status from Measure_ function</param>
        /// <exception cref="NationalInstruments.Internal.NIException">throws exception if status indicates an error</exception>
        public static void CheckStatusAndThrow(int status)
        {
            // Zero is success. Any other status, positive or negative, is turned into an exception
            // that carries that status.
            if (status != 0)
            {
                throw ExceptionBuilder.IXRIDEXError(status);
            }
        }

        /// <summary>
        /// Private constructor: the class exposes only static members.
        /// </summary>
        private IXRIDEXErrorChecker()
        {
        }
    }
}
