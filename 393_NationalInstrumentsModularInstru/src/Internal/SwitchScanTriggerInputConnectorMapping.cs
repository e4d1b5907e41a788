/*
 * Converts a trigger input connector name into its integer code. Only FrontConnector and
 * RearConnector are accepted, and any other non-null name throws an unsupported-value exception
 * that names the triggerInputConnector parameter.
 */
using System.Collections.Generic;

namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    internal static class SwitchScanTriggerInputConnectorMapping
    {
        static private Dictionary<string, int> scanTriggerInputConnectorStringToIntMapping = new Dictionary<string, int>();

        static SwitchScanTriggerInputConnectorMapping()
        {
            scanTriggerInputConnectorStringToIntMapping.Add(SwitchScanTriggerInputConnector.FrontConnector, (int)SwitchScanTriggerInputConnectorEnum.FrontConnector);
            scanTriggerInputConnectorStringToIntMapping.Add(SwitchScanTriggerInputConnector.RearConnector, (int)SwitchScanTriggerInputConnectorEnum.RearConnector);
        }

        internal static int GetTriggerInputConnectorIntValueFromStringKey(string value)
        {
            if (scanTriggerInputConnectorStringToIntMapping.ContainsKey(value))
            {
                return scanTriggerInputConnectorStringToIntMapping[value];
            }
            else
            {
                throw SwitchExceptionBuilder.UnsupportedValue(
                    SwitchExceptionBuilder.GetResourceString("xUnsupportedParameterValue"), 
                    "triggerInputConnector");
            }
        }

        /// <summary>
        /// Reuses the ScanAdvanceOutputEnum numbers, so FrontConnector maps to 1001 and
        /// RearConnector to 1000. The per-module connectors that SwitchScanTriggerInputMapping
        /// accepts are rejected here.
        /// </summary>
        enum SwitchScanTriggerInputConnectorEnum
        {
            FrontConnector = (int)ScanAdvanceOutputEnum.FrontConnector,
            RearConnector = (int)ScanAdvanceOutputEnum.RearConnector,
        }
    }
}
