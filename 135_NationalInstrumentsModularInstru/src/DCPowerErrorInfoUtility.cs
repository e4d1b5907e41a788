using System;
using System.Linq;

using NationalInstruments.ModularInstruments.ZalvaRen.Internal;

namespace NationalInstruments.ModularInstruments.ZalvaRen
{
    /// <summary>
    /// Represents the instrument driver Error Information as a sub object containing methods of the NI-DCPower instrument driver Error Information class.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public sealed class DCPowerErrorInfoUtility : DCPowerSubObject
    {
        /// <summary>
        /// Builds the instrument driver error information sub object that belongs to the NI-DCPower instrument driver object.
        /// </summary>
        /// <param name="session">Represents an instance of an NI-DCPower instrument driver session.</param>
        internal DCPowerErrorInfoUtility(ZalvaRen session)
            : base(session)
        {
        }

        /// <summary>
        /// Takes the Error Code and returns the Error Description.
        /// </summary>
        /// <param name="errorCode">
        /// Specifies the error value to be interpreted. Pass negative numbers as they are returned from calls to the driver.
        /// </param>
        /// <returns>
        /// Returns the error description interpreted as a user-readable string.
        /// </returns>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string ErrorMessage(
            int errorCode)
        {
            using (Session.Utility.Lock())
            {
                // childStatus is required by Impl.ErrorMessage but discarded here, so only the
                // message text reaches the caller.
                int childStatus;
                return Session.Impl.ErrorMessage(
                    errorCode,
                    out childStatus);
            }
        }

        /// <summary>
        /// Clears the error code and error description for current execution threads.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public DCPowerErrorQueryResult GetError()
        {
            using (Session.Utility.Lock())
            {
                return Session.Impl.GetErrorQueryResult();
            }
        }

        /// <summary>
        /// This method clears all errors/warnings from the thread storage for the class, so users of the driver can then just check the return value of the function to see if errors were generated.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void ClearErrorOrWarning()
        {
            using (Session.Utility.Lock())
            {
                Session.Impl.ClearError();
            }
        }

        /// <summary>
        /// This method retrieves the warning for the last method call that was made.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public DCPowerWarning GetWarning()
        {
            // GetWarning and GetException read the stored state without taking the session lock.
            return Session.Impl.GetWarningOrDefault();
        }

        /// <summary>
        /// Retrieves the exception for the last NI-DCPower method.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Exception GetException()
        {
            return Session.Impl.GetExceptionOrDefault();
        }

        /// <summary>
        /// This method retrieves the description for the specified warning code.
        /// </summary>
        /// <param name="warningCode">Specifies the warning code whose description you want to retrieve.</param>
        /// <returns>A warning object containing Code and Message that match the input.</returns>
        /// <remarks>
        /// This method returns the static warning message that matches \p warningCode without affecting the current warning state.
        /// </remarks>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public DCPowerWarning GetStaticWarning(int warningCode)
        {
            // warningCode is checked to be positive before the lookup, so a non-positive code
            // throws before Impl is called.
            DCPowerParameterCheck.ValidateIsPositive<int>(warningCode, "warningCode");
            return Session.Impl.GetWarningOrDefault(warningCode);
        }

        /// <summary>
        /// This method retrieves the description for the specified error code.
        /// </summary>
        /// <param name="errorCode">Specifies the error code whose description you want to retrieve.</param>
        /// <returns>An exception object containing Code and Message that match the input.</returns>
        /// <remarks>
        /// This method returns the static error message that matches errorCode without affecting the current error state.  This message can be used to understand error codes that are returned from the driver.
        /// </remarks>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public System.Exception GetStaticException(int errorCode)
        {
            // Error codes follow the negative sign convention described for ErrorMessage, and
            // anything else is rejected before the lookup.
            DCPowerParameterCheck.ValidateIsNegative<int>(errorCode, "errorCode");
            return Session.Impl.GetExceptionOrDefault(errorCode);
        }
    }
}
