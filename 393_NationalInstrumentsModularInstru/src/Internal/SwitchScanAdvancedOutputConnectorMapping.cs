/*
 * Maps the two SwitchScanAdvancedOutputConnector string constants to the driver integer codes held
 * in a private enum, and rejects any other string with ValueNotSupportedException naming
 * scanAdvancedOutputConnector.
 */
using System.Collections.Generic;

namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    internal static class SwitchScanAdvancedOutputConnectorMapping
    {
        /// <summary>
        /// Values are cast to int when stored, so the table holds plain ints: FrontConnector gives
        /// 1001 and RearConnector gives 1000.
        /// </summary>
        private enum SwitchScanAdvancedOutputConnectorEnum
        {
            FrontConnector = 1001,
            RearConnector = 1000,
        }

        // Define the above advanced output connector string to SwitchScanAdvancedOutputConnectorEnum mappings here.
        private static Dictionary<string, int> scanAdvancedOutputConnectorStringToIntMapping;

        static SwitchScanAdvancedOutputConnectorMapping()
        {
            scanAdvancedOutputConnectorStringToIntMapping = new Dictionary<string, int>();
            scanAdvancedOutputConnectorStringToIntMapping.Add(
                SwitchScanAdvancedOutputConnector.FrontConnector, (int)SwitchScanAdvancedOutputConnectorEnum.FrontConnector);
            scanAdvancedOutputConnectorStringToIntMapping.Add(
                SwitchScanAdvancedOutputConnector.RearConnector, (int)SwitchScanAdvancedOutputConnectorEnum.RearConnector);
        }

        internal static int GetAdvancedOutputConnectorIntValueFromStringKey(string value)
        {
            // Matching is exact and case-sensitive. A null input makes ContainsKey throw
            // ArgumentNullException before the unsupported-value path is reached.
            if (scanAdvancedOutputConnectorStringToIntMapping.ContainsKey(value))
            {
                return scanAdvancedOutputConnectorStringToIntMapping[value];
            }
            else
            {
                throw SwitchExceptionBuilder.UnsupportedValue(SwitchExceptionBuilder.GetResourceString("xUnsupportedParameterValue"), "scanAdvancedOutputConnector");
            }
        }
    }
}
