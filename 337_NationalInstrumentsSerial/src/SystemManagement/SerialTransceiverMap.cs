/*
 * Pairs each serial transceiver mode with a localized display string.
 */
using System.Collections.Generic;
using NationalInstruments.Serial.Resources;

namespace NationalInstruments.Serial.SystemManagement
{
    class SerialTransceiverMap
    {
        /// <summary>
        /// Holds seven modes. Reading a mode that is not listed here through the indexer throws
        /// KeyNotFoundException, so callers that cannot rule that out should use TryGetValue.
        /// </summary>
        public static readonly Dictionary<SerialPortTransceiverModes, string> SerialTransceiverModeMap = new Dictionary<SerialPortTransceiverModes, string>()
        {
            {SerialPortTransceiverModes.FourWireAuto, LocalizedStrings.FourWireAuto},
            {SerialPortTransceiverModes.TwoWireWithEcho, LocalizedStrings.TwoWireWithEcho},
            {SerialPortTransceiverModes.TwoWireWithNoEcho, LocalizedStrings.TwoWireWithNoEcho},
            {SerialPortTransceiverModes.TwoWireAuto, LocalizedStrings.TwoWireAuto},
            {SerialPortTransceiverModes.DTE, LocalizedStrings.Dte},
            {SerialPortTransceiverModes.DCE, LocalizedStrings.Dce},
            {SerialPortTransceiverModes.Auto, LocalizedStrings.Auto},
        };
    }
}
