using System;

namespace NationalInstruments.CVI
{
    /// <summary>
    /// Contains ReflectorSupport result codes
    /// </summary>
    [Serializable]
    public class ReflectionError : ApplicationException
    {
        /// <summary>
        /// Result code reported to the C caller; not checked or mapped here, so any int is kept as
        /// given.
        /// </summary>
        private int _code;

        public ReflectionError(int code, string message)
            : base(message)
        {
            _code = code;
        }

        /// <summary>
        /// Leaves the message to the base class default; only the code carries the result.
        /// </summary>
        public ReflectionError(int code)
        {
            _code = code;
        }

        /// <summary>
        /// Returns the ReflectionError associated with this exception.  See LabWindows\CVI\include\cviauto.h for a list of values.<br/>
        /// This is useful for error handling performed at the call site instead of in a try-catch or something similar.
        /// </summary>
        public int GetCode()
        {
            return _code;
        }
    }
}
