using System;
using System.ComponentModel;
using System.Security;
using NationalInstruments.ModularInstruments.GaldaLor.Internal;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Reports application errors and warnings, as well as driver errors, exceptions, and warnings.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [SecurityCritical]
    public sealed class SwitchErrorInfoUtility : SwitchSubObject
    {
        /// <summary>
        /// Bound to one session for its whole life; every member below runs its driver call under
        /// that session's lock.
        /// </summary>
        [SecurityCritical]
        internal SwitchErrorInfoUtility(GaldaLor session) : base(session) 
        { 
        }

        /// <summary>
        /// Reports the driver-specific error description associated with a status code returned by any switch driver routine. 
        /// It can return a description of an error associated with any of the errors and warnings returned by driver functions.
        /// </summary>
        /// <param name="errorCode">The error code returned from the instrument.</param>
        /// <returns>
        /// The error description string. The driver retrieves language-dependent error messages.
        /// You can use this routine to retrieve error descriptions independent of the thread (COM apartment)
        /// or process on which the function is called.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SecurityCritical]
        public string ErrorMessage(int errorCode)
        {
            // The using block releases the session lock even if the driver call throws, so a
            // failed lookup never leaves the session locked.
            using (Session.Utility.Lock())
            {
                // The driver call has a second output that this method does not need; only the
                // message text is returned.
                int notUsed;
                return Session.Impl.ErrorMessage(errorCode, out notUsed); 
            }
        }

        /// <summary>
        /// Gets detailed information about the last driver error that occurred. 
        /// </summary>
        /// <returns>The driver error information of the last error that occurred since the last time you called this method.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SecurityCritical]
        public SwitchErrorQueryResult GetError()
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetErrorQueryResult();
            }
        }

        /// <summary>
        /// Clears the error information for the current instrument session. 
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SecurityCritical]
        public void ClearError()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ClearError();
            }
        }

        /// <summary>
        /// Gets detailed information about the last warning that occurred. 
        /// </summary>
        /// <returns>Object that provides detailed information about the last warning.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SecurityCritical]
        public SwitchWarning GetWarning()
        {
            using (Session.Utility.Lock())
            {            
                // Warning state is read under the lock, so another thread's driver call cannot
                // replace it partway through the read.
                return Session.Impl.GetWarning(true);
            }
        }

        /// <summary>
        /// Gets the last exception that occurred. 
        /// </summary>
        /// <returns>The .NET exception that can be thrown by the Driver API regarding the last error that occurred.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SecurityCritical]
        public Exception GetException()
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetException(true);
            }
        }

        /// <summary>
        /// Gets detailed information for a warning code. 
        /// </summary>
        /// <param name="warningCode">The warning code.</param>
        /// <returns>Object that contains detailed warning information.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SecurityCritical]
        public SwitchWarning GetStaticWarning(int warningCode)
        {
            using (Session.Utility.Lock())
            {
                // Warning codes must pass the positive check, while GetStaticException requires
                // negative codes. Validation runs before the driver is called, so a code on the
                // wrong side is rejected without any driver lookup.
                SwitchParameterCheck.ValidateIsPositive(warningCode, "warningCode");
                return Session.Impl.GetStaticWarning(warningCode, true);
            }
        }

        /// <summary>
        /// Gets information about the error code. 
        /// Application errors and driver errors both correspond to negative values.
        /// You can use this method to retrieve exception objects according to the error code.
        /// </summary>
        /// <param name="errorCode">Error code as an enumeration of the errors.</param>
        /// <returns>The .NET exception object associated with the error.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SecurityCritical]
        public Exception GetStaticException(int errorCode)
        {
            using (Session.Utility.Lock())
            {
                // Errors are negative codes. Any code that fails this check is rejected before the
                // driver call.
                SwitchParameterCheck.ValidateIsNegative(errorCode, "errorCode");
                return Session.Impl.GetStaticException(errorCode, true);
            }
        }
    }
}
