/*
 * Recognises the sense lead reversal code from an IVI-C driver exception and reports it as an
 * invalidated-session notification. Both descriptions are the same fixed string from Strings
 * instead of the driver message.
 */
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.ModularInstruments.Common;
using NationalInstruments.ModularInstruments.ZalvaRen;
using System;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal.ErrorInformationProviders
{
    [ExportDcPowerErrorInformationProviderAttribute]
    internal sealed class SenseLeadReversalErrorInformationProvider : IErrorInformationProvider
    {
        public NotificationIdentifier NotificationIdentifier => NotificationIdentifier.InvalidatedSession;

        public const int SenseLeadReversalErrorCode = -1074118574;

        public bool CanProvideErrorInformation(Exception exception)
        {
            var errorCode = exception.GetErrorCodeFromException();
            // Only this one code matches, and an exception that is not an IVI-C driver exception
            // is rejected even if it carries the same number.
            return exception.IsIviCDriverException() && errorCode == SenseLeadReversalErrorCode;
        }

        public int GetErrorCode(Exception exception)
        {
            return exception.GetErrorCodeFromException();
        }

        public string GetLongDescription(Exception exception)
        {
            return Strings.SenseLeadReversalError;
        }

        public string GetShortDescription(Exception exception)
        {
            return Strings.SenseLeadReversalError;
        }
    }
}
