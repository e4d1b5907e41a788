/*
 * Static argument and status checks shared by the session code. Negative VISA status codes become
 * a NativeVisaException carrying the text VISA returns for that code, and the argument checks
 * throw the standard ArgumentNullException or ArgumentOutOfRangeException. The private constructor
 * keeps the class from being instantiated.
 */
using System;
using System.Text;
using Ivi.Visa;

namespace NationalInstruments.Visa.Internal
{
    internal sealed class ErrorChecker
    {
        private ErrorChecker()
        {
        }

        internal static void CheckStatusAndThrow(int status)
        {
            CheckStatusAndThrow(status, null);
        }

        internal static string GetStatusDescription(int status, SafeVisaHandle visaObject)
        {
            // viStatusDesc fills a buffer of up to 256 characters, and when no session is given
            // the handle from GetEmptyHandle is passed instead.
            StringBuilder statusBuilder = new StringBuilder(MaxStatusStringLength);
            SafeVisaHandle visaHandle = visaObject ?? SafeVisaHandle.GetEmptyHandle();
            NativeMethods.viStatusDesc(visaHandle, status, statusBuilder);
            return statusBuilder.ToString();
        }

        internal static void CheckStatusAndThrow(int status, SafeVisaHandle visaObject)
        {
            // Only negative statuses are errors, so zero and positive codes such as
            // VisaSuccessSyncCode pass through.
            if (status < VisaSuccessCode)
            {
                throw new NativeVisaException(status, GetStatusDescription(status, visaObject));
            }
        }

        internal static void CheckNullAndThrow(object obj, string paramName)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }

        internal static unsafe void CheckNullAndThrow(byte* ptr, string paramName)
        {
            if (ptr == null)
            {
                throw new ArgumentNullException(paramName);
            }
        }

        internal static void CheckNegativeAndThrow(long value, string paramName)
        {
            if (value < 0)
            {
                throw new ArgumentOutOfRangeException(paramName);
            }
        }

        /// <summary>
        /// Index and count must already have been checked as non-negative. For a 10-element buffer,
        /// index 7 allows a count of up to 3, and index 10 throws even when count is 0.
        /// </summary>
        internal static void CheckBufferCapacityAndThrow<T>(T[] buffer, long index, string indexArgName, long count)
        {
            if (index >= buffer.LongLength)
            {
                throw new ArgumentOutOfRangeException(indexArgName, "Array index out of range");
            }

            if (count > checked(buffer.LongLength - index))
            {
                throw new ArgumentOutOfRangeException("count", "Insufficient space in the array");
            }
        }

        private const int MaxStatusStringLength = 256;

        internal const int VisaSuccessCode = 0;
        internal const int VisaSuccessSyncCode = 0x3fff009b;
    }
}
