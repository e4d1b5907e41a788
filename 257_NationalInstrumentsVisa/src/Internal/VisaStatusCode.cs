namespace NationalInstruments.Visa.Internal
{
    /// <summary>Native VISA completion and error codes that the library tests for.</summary>
    internal static class VisaStatusCode
    {
        /// <summary>The session or object reference is not valid (any more).</summary>
        internal const int ErrorInvalidObject = unchecked((int)0xBFFF000E);

        /// <summary>The timeout expired before the operation completed.</summary>
        internal const int ErrorTimeout = unchecked((int)0xBFFF0015);
    }
}
