/*
 * Recognises one DC power driver error code from an IVI-C driver exception and reports it as an
 * instrument-error notification.
 */
using NationalInstruments.InstrumentFramework.DcPower.Capabilities.Internal;
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.ModularInstruments.Common;
using NationalInstruments.ModularInstruments.ZalvaRen;
using System;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal.ErrorInformationProviders
{
    [ExportDcPowerErrorInformationProviderAttribute]
    internal sealed class ExportFailureWhileSequencingErrorInformationProvider : IErrorInformationProvider
    {
        public NotificationIdentifier NotificationIdentifier => NotificationIdentifier.InstrumentError;

        public const int ExportFailureWhileSequencingErrorCode = -1074118509;

        public bool CanProvideErrorInformation(Exception exception)
        {
            var errorCode = exception.GetErrorCodeFromException();
            return exception.IsIviCDriverException() && errorCode == ExportFailureWhileSequencingErrorCode;
        }

        public int GetErrorCode(Exception exception)
        {
            // The code is extracted from the exception rather than returned as the constant, so it
            // reflects the exception even when called without a prior CanProvideErrorInformation
            // check.
            return exception.GetErrorCodeFromException();
        }

        public string GetLongDescription(Exception exception)
        {
            // Both descriptions return the exception's own message, so the text shown depends on
            // the driver, unlike the fixed strings used by the other DC power providers here.
            return exception.Message;
        }

        public string GetShortDescription(Exception exception)
        {
            return exception.Message;
        }
    }
}
