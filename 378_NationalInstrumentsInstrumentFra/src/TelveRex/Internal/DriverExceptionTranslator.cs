/*
 * Driver error codes that appear in Constants.DriverErrorCodesToBeOverridden are turned into error
 * information with replacement messages. CanDriverTranslate only checks whether a code has an
 * override, and TryTranslateDriverException builds the result.
 */
using NationalInstruments.InstrumentFramework.MICapabilities.Common.Internal;
using Ivi.Driver;
using System;

namespace NationalInstruments.InstrumentFramework.TelveRex.Internal
{
    internal sealed class DriverExceptionTranslator : BaseDriverExceptionTranslator
    {
        protected override bool CanDriverTranslate(Exception e)
        {
            string message;
            var errorCode = e.GetErrorCodeFromException();
            return Constants.DriverErrorCodesToBeOverridden.TryGetValue(errorCode, out message);
        }

        protected override bool TryTranslateDriverException(Exception e, string title, out IErrorInformation errorInformation)
        {
            errorInformation = null;
            var errorCode = e.GetErrorCodeFromException();
            // A non-negative code returns true with errorInformation left null, so it counts as
            // handled but yields nothing to show.
            if (errorCode >= 0)
                return true;

            string message;
            if (Constants.DriverErrorCodesToBeOverridden.TryGetValue(errorCode, out message))
            {
                // The title passes through unchanged, and only the message is replaced by the
                // override text.
                errorInformation = new ErrorInformation(title, message, string.Empty);
                return true;
            }

            return false;
        }
    }
}
