/*
 * Converts a trigger input bus line name into its integer code in one direction only, through a
 * dictionary that the static constructor fills once. The nine accepted names are None and Ttl0 to
 * Ttl7. Any other non-null name throws an unsupported-value exception that names the
 * triggerInputBusLine parameter.
 */
using System.Collections.Generic;

namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    internal static class SwitchScanTriggerInputBusLineMapping
    {
        static private Dictionary<string, int> scanTriggerInputBusLineStringToIntMapping = new Dictionary<string, int>();

        static SwitchScanTriggerInputBusLineMapping()
        {
            scanTriggerInputBusLineStringToIntMapping.Add(SwitchScanTriggerInputBusLine.None, (int)SwitchScanTriggerInputBusLineEnum.None);
            scanTriggerInputBusLineStringToIntMapping.Add(SwitchScanTriggerInputBusLine.Ttl0, (int)SwitchScanTriggerInputBusLineEnum.Ttl0);
            scanTriggerInputBusLineStringToIntMapping.Add(SwitchScanTriggerInputBusLine.Ttl1, (int)SwitchScanTriggerInputBusLineEnum.Ttl1);
            scanTriggerInputBusLineStringToIntMapping.Add(SwitchScanTriggerInputBusLine.Ttl2, (int)SwitchScanTriggerInputBusLineEnum.Ttl2);
            scanTriggerInputBusLineStringToIntMapping.Add(SwitchScanTriggerInputBusLine.Ttl3, (int)SwitchScanTriggerInputBusLineEnum.Ttl3);
            scanTriggerInputBusLineStringToIntMapping.Add(SwitchScanTriggerInputBusLine.Ttl4, (int)SwitchScanTriggerInputBusLineEnum.Ttl4);
            scanTriggerInputBusLineStringToIntMapping.Add(SwitchScanTriggerInputBusLine.Ttl5, (int)SwitchScanTriggerInputBusLineEnum.Ttl5);
            scanTriggerInputBusLineStringToIntMapping.Add(SwitchScanTriggerInputBusLine.Ttl6, (int)SwitchScanTriggerInputBusLineEnum.Ttl6);
            scanTriggerInputBusLineStringToIntMapping.Add(SwitchScanTriggerInputBusLine.Ttl7, (int)SwitchScanTriggerInputBusLineEnum.Ttl7);
        }

        internal static int GetTriggerInputBusLineIntValueFromStringKey(string value)
        {
            if (scanTriggerInputBusLineStringToIntMapping.ContainsKey(value))
            {
                return scanTriggerInputBusLineStringToIntMapping[value];
            }
            else
            {
                // Uses the xUnsupportedParameterValue resource text together with the parameter
                // name triggerInputBusLine. A null name never reaches this point, because
                // ContainsKey throws ArgumentNullException first.
                throw SwitchExceptionBuilder.UnsupportedValue(
                    SwitchExceptionBuilder.GetResourceString("xUnsupportedParameterValue"),
                    "triggerInputBusLine");
            }
        }

        /// <summary>
        /// Nested enum with default private access. None is 0, and Ttl0 to Ttl7 take 111 to 118
        /// through the casts, so Ttl5 maps to 116, the same code as the Ttl5 advanced output.
        /// </summary>
        enum SwitchScanTriggerInputBusLineEnum
        {
            None = 0,
            Ttl0 = (int)ScanAdvanceOutputEnum.Ttl0,
            Ttl1 = (int)ScanAdvanceOutputEnum.Ttl1,
            Ttl2 = (int)ScanAdvanceOutputEnum.Ttl2,
            Ttl3 = (int)ScanAdvanceOutputEnum.Ttl3,
            Ttl4 = (int)ScanAdvanceOutputEnum.Ttl4,
            Ttl5 = (int)ScanAdvanceOutputEnum.Ttl5,
            Ttl6 = (int)ScanAdvanceOutputEnum.Ttl6,
            Ttl7 = (int)ScanAdvanceOutputEnum.Ttl7
        };
    }
}
