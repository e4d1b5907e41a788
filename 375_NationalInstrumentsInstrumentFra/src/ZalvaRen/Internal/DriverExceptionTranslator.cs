/*
 * Turns driver exceptions into notification kinds and user-facing error information, based on the
 * driver error code carried by the exception. Only the export-failure code used while sequencing
 * maps to a sequencing error, and every other code is treated as an initialization failure. Codes
 * listed in the override table get a replacement message. Non-negative codes are treated as
 * handled without producing error information, and unlisted negative codes are left untranslated.
 */
using System;
using System.Diagnostics;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal
{
    using NotificationKind = NotificationIdentifier;

    internal sealed class DriverExceptionTranslator : BaseDriverExceptionTranslator
    {
        public override NotificationIdentifier NotificationIdentifier(Exception error)
        {
            // Exact match against the sequencing export-failure code; all other codes, including
            // positive ones, fall through to InitializationFailure.
            if (error.GetErrorCodeFromException() == Constants.ErrorCodeForExportFailureExceptionWhileSequencing)
                return NotificationKind.SequencingOperationError;

            return NotificationKind.InitializationFailure;
        }

        protected override bool CanDriverTranslate(Exception e)
        {
            var errorMessage = string.Empty;
            var driverErrorCode = e.GetErrorCodeFromException();
            // Only membership in the override table matters; the looked-up message is discarded.
            return Constants.DriverErrorCodesToBeOverridden.TryGetValue(
                driverErrorCode, out errorMessage);
        }

        protected  override bool TryTranslateDriverException(Exception e, string title, out IErrorInformation errorInformation)
        {
            System.Diagnostics.Debug.Assert(e != null, "Exception cannot be null");

            errorInformation = null;
            var driverErrorCode = e.GetErrorCodeFromException();

            // Zero or positive codes report success with errorInformation left null.
            if (driverErrorCode >= 0)
            {
                return true;
            }

            var errorMessage = string.Empty;
            var errorDescription = string.Empty;

            // check if we have a message for the driver error code
            if (Constants.DriverErrorCodesToBeOverridden.TryGetValue(driverErrorCode,
                out errorMessage))
            {
                // The description stays empty, so only the title and the overridden message carry
                // content; for example, code -1074097833 yields the thrift timeout message.
                errorInformation = new ErrorInformation(title, errorMessage, errorDescription);
                return true;
            }

            // Negative codes with no override are reported as not translated here.
            return false;
        }
    }
}
