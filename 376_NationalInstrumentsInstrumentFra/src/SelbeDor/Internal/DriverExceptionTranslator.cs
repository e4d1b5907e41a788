/*
 * Lets the base translator replace driver error messages for codes listed in
 * Constants.DriverErrorCodesToBeOverridden, building ErrorInformation from the mapped string.
 */
using System;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;

namespace NationalInstruments.InstrumentFramework.SelbeDor.Internal
{
    internal sealed class DriverExceptionTranslator : BaseDriverExceptionTranslator
    {
        protected override bool CanDriverTranslate(System.Exception e)
        {
            string errorDescription = string.Empty;

            // CanDriverTranslate is true only for codes present in the override table, for example
            // -201232.
            int errorCodeFromException = e.GetErrorCodeFromException();

            // Check if the error can be translated with error code alone
            if (Constants.DriverErrorCodesToBeOverridden.TryGetValue(errorCodeFromException, out errorDescription))
            {
                return true;
            }

            return false;
        }

        protected override bool TryTranslateDriverException(Exception e, string title, out IErrorInformation errorInformation)
        {
            errorInformation = null;

            int errorCodeFromException = e.GetErrorCodeFromException();

            // Non-negative codes are not errors, so they count as handled, with errorInformation
            // left null.
            if (errorCodeFromException >= 0)
            {
                return true;
            }

            string errorDescription = string.Empty;
            string errorContext = string.Empty;

            // Check if the error can be translated with error code alone
            if (Constants.DriverErrorCodesToBeOverridden.TryGetValue(errorCodeFromException, out errorDescription))
            {
                // Override the driver error description here
                errorInformation = new ErrorInformation(title, errorDescription, errorContext);
                return true;
            }

            // Negative codes outside the override table return false, with errorInformation null.
            return false;
        }
    }
}
