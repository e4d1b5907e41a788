namespace NationalInstruments.NetworkCommunication.LogosXT.DSC
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Exception helpers for setting and getting a LabVIEW internal code inside an exception.
    /// </summary>
    public static class ExceptionHelpers
    {
        /// <summary>
        /// This key is shared by the set, get and has methods, so renaming it breaks codes already
        /// stored on exceptions.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "This is cased correctly.")]
        public const string LabVIEWErrorCodeKey = "LabVIEWErrorCode";
        /// <summary>
        /// Sets the LabVIEWErrorCode in the Data dictionary for the exception.
        /// </summary>
        public static Exception SetLabVIEWErrorCode(this Exception exception, int error)
        {
            try
            {
                // The code is stored in Exception.Data so it travels with the exception without
                // needing a new exception type.
                exception.Data[LabVIEWErrorCodeKey] = error;
            }
            catch (OutOfMemoryException)
            {
            }

            // The same instance is returned so callers can write "throw SetLabVIEWErrorCode(...)"
            // inline.
            return exception;
        }

        /// <summary>
        /// For exceptions set with SetLabVIEWErrorCode, gets the LabVIEW error code.
        /// </summary>
        public static int GetLabVIEWErrorCode(this Exception exception)
        {
            try
            {
                // Without the key, the fixed fallback below is returned rather than an exception.
                if (exception.Data.Contains(LabVIEWErrorCodeKey))
                {
                    // An entry stored under this key that is not a boxed int throws
                    // InvalidCastException, which the catch below handles.
                    return (int)exception.Data[LabVIEWErrorCodeKey];
                }

                // This fallback is the same as the cast-failure value, so callers cannot
                // distinguish "no code" from "bad code".
                return -2147467259;
            }
            catch (InvalidCastException) //Seen on screwed up exceptions with untyped Data entries
            {
                return -2147467259;
            }
        }

        /// <summary>
        /// Used to figure out if an exception has a LabVIEW Error code
        /// </summary>
        public static bool HasLabVIEWErrorCode(this Exception exception)
        {
            // This only tests for the key's presence, so an entry with the wrong type still
            // returns true.
            return exception.Data.Contains(LabVIEWErrorCodeKey);
        }
    }
}
