using System;
using System.Text;

namespace NationalInstruments.VisaNS.Internal
{
    /// <summary>
    /// Turns a failing status of the native VISA library into a <see cref="VisaException"/>.
    /// </summary>
    internal sealed class ErrorChecker
    {
        /// <summary>
        /// viStatusDesc writes at most 256 characters.
        /// </summary>
        private const int MaxStatusDescriptionLength = 256;

        private ErrorChecker()
        {
        }

        /// <summary>
        /// Only negative codes are errors; success and warning codes pass. The description is asked of
        /// the session that failed, or of no session when there is none.
        /// </summary>
        internal static void CheckStatusAndThrow(int status, VisaHandle visaObject)
        {
            if (status < 0)
            {
                StringBuilder description = new StringBuilder(MaxStatusDescriptionLength);
                VisaDll.viStatusDesc(visaObject != null ? visaObject.ToHandle() : IntPtr.Zero, status, description);
                throw ExceptionBuilder.VisaError(status, description.ToString());
            }
        }
    }
}
