/*
 * Translates the string constants of SwitchScanAdvancedOutputBusLine into the integer codes the
 * driver takes for the scan advanced-output bus line, and rejects any other string. The static
 * constructor fills the table once; afterwards it is only read.
 */
using System.Collections.Generic;

namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    internal static class SwitchScanAdvancedOutputBusLineMapping
    {
        private static Dictionary<string, int> scanAdvancedOutputBusLineStringToIntMapping;

        static SwitchScanAdvancedOutputBusLineMapping()
        {
            // The default string comparer is ordinal and case-sensitive, so only the exact
            // constant text matches. If two constants had the same text, Add would throw and the
            // type would fail to initialize.
            scanAdvancedOutputBusLineStringToIntMapping = new Dictionary<string, int>();
            scanAdvancedOutputBusLineStringToIntMapping.Add(SwitchScanAdvancedOutputBusLine.None, 0);
            scanAdvancedOutputBusLineStringToIntMapping.Add(SwitchScanAdvancedOutputBusLine.Ttl0, 111);
            scanAdvancedOutputBusLineStringToIntMapping.Add(SwitchScanAdvancedOutputBusLine.Ttl1, 112);
            scanAdvancedOutputBusLineStringToIntMapping.Add(SwitchScanAdvancedOutputBusLine.Ttl2, 113);
            scanAdvancedOutputBusLineStringToIntMapping.Add(SwitchScanAdvancedOutputBusLine.Ttl3, 114);
            scanAdvancedOutputBusLineStringToIntMapping.Add(SwitchScanAdvancedOutputBusLine.Ttl4, 115);
            scanAdvancedOutputBusLineStringToIntMapping.Add(SwitchScanAdvancedOutputBusLine.Ttl5, 116);
            scanAdvancedOutputBusLineStringToIntMapping.Add(SwitchScanAdvancedOutputBusLine.Ttl6, 117);
            scanAdvancedOutputBusLineStringToIntMapping.Add(SwitchScanAdvancedOutputBusLine.Ttl7, 118);
        }

        internal static int GetAdvancedOutputBusLineIntValueFromStringKey(string value)
        {
            // SwitchScanAdvancedOutputBusLine.Ttl3 returns 114. A string not in the table throws
            // ValueNotSupportedException naming scanAdvancedOutputBusLine. A null value makes
            // ContainsKey throw ArgumentNullException instead.
            if (scanAdvancedOutputBusLineStringToIntMapping.ContainsKey(value))
            {
                return scanAdvancedOutputBusLineStringToIntMapping[value];
            }
            else
            {
                throw SwitchExceptionBuilder.UnsupportedValue(SwitchExceptionBuilder.GetResourceString("xUnsupportedParameterValue"), "scanAdvancedOutputBusLine");
            }
        }
    }
}
