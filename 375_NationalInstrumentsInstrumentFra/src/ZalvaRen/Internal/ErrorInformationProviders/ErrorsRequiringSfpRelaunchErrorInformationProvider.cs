/*
 * Recognises two DC power driver errors by code and reports them as an invalidated-session
 * notification. Both its short and long descriptions are the fixed reopen-document message from
 * Strings, whatever the exception text.
 */
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using NationalInstruments.ModularInstruments.Common;
using NationalInstruments.ModularInstruments.ZalvaRen;
using System;

namespace NationalInstruments.InstrumentFramework.ZalvaRen.Internal.ErrorInformationProviders
{
    [ExportDcPowerErrorInformationProviderAttribute]
    internal sealed class ErrorsRequiringSfpRelaunchErrorInformationProvider : IErrorInformationProvider
    {
        public NotificationIdentifier NotificationIdentifier => NotificationIdentifier.InvalidatedSession;

        public const int InterlockOpenWithHazardousVoltageErrorCode = -1074118530;
        public const int SequenceStepDeltaTimeNotMetErrorCode = -1074118504;

        public bool CanProvideErrorInformation(Exception exception)
        {
            // The code is read before the driver-exception test, so it is extracted for every
            // exception passed in. A match needs both an IVI-C driver exception and a code in the
            // set.
            int errorCode = exception.GetErrorCodeFromException();
            return exception.IsIviCDriverException() && _errorCodesRequiringSfpRelaunch.Contains(errorCode);
        }

        public int GetErrorCode(Exception exception)
        {
            return exception.GetErrorCodeFromException();
        }

        public string GetLongDescription(Exception exception)
        {
            return Strings.ReopenDocumentMessage;
        }

        public string GetShortDescription(Exception exception)
        {
            return Strings.ReopenDocumentMessage;
        }

        /// <summary>
        /// A set of the two codes gives one lookup per check, and adding a code here makes
        /// CanProvideErrorInformation accept it.
        /// </summary>
        private readonly System.Collections.Generic.HashSet<int> _errorCodesRequiringSfpRelaunch = new System.Collections.Generic.HashSet<int>()
        {
            InterlockOpenWithHazardousVoltageErrorCode,
            SequenceStepDeltaTimeNotMetErrorCode,
        };
    }
}
