/*
 * Declares a log that accepts conversion messages one at a time and exposes those held as a
 * sequence.
 */
using System.Collections.Generic;

namespace NationalInstruments.Conversion.Classic.Reporting
{
    public interface IMessageLog
    {
        IEnumerable<ConversionMessage> Messages { get; }
        void LogMessage(ConversionMessage conversionMessage);
    }
}
