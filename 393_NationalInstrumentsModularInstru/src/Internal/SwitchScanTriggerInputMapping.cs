/*
 * Translates scan trigger input names to and from integer device codes, using two dictionaries
 * that the static constructor fills once from SwitchScanTriggerInput constants and the private
 * SwitchScanTriggerInputEnum. Most codes are cast from ScanAdvanceOutputEnum, so a TTL line, PXI
 * star or connector has the same number as a trigger input as it has as an advanced output.
 * Immediate (1) and SoftwareTrigger (3) exist only here, and None is not accepted. Names become
 * codes through a guarded lookup that raises an unsupported-value exception, and codes become
 * names through a direct index. Both tables hold the same 38 pairs, so conversions round-trip.
 */
using System.Collections.Generic;

namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    /// <summary>
    /// This class is designed for offline usage, outside of the SwitchSession.
    /// </summary>
    internal static class SwitchScanTriggerInputMapping
    {
        /// <summary>
        /// Keyed by the trigger input name strings and read by
        /// GetTriggerInputIntValueFromStringKey. The default ordinal, case-sensitive comparer means
        /// a name differing only in letter case is reported as unsupported.
        /// </summary>
        static private Dictionary<string, int> scanTriggerInputStringToIntMapping = new Dictionary<string, int>();
        /// <summary>
        /// Reverse table keyed by device code and read by GetTriggerInputStringValueFromIntKey. It
        /// must hold the forward pairs swapped for a name to come back unchanged after conversion.
        /// </summary>
        static private Dictionary<int, string> scanTriggerInputIntToStringMapping = new Dictionary<int, string>();

        /// <summary>
        /// Runs once, before either lookup method is first used. Dictionary.Add throws on a
        /// duplicate key, so a repeated string constant would make the type initializer fail, and
        /// every later call into this class would throw TypeInitializationException.
        /// </summary>
        static SwitchScanTriggerInputMapping()
        {
            // Of the first eleven entries, only Immediate has a code of its own. The rest reuse
            // advanced output codes, for example Ttl0 as 111 and PxiStar as 125.
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.Immediate, (int)SwitchScanTriggerInputEnum.Immediate);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.External, (int)SwitchScanTriggerInputEnum.External);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.Ttl0, (int)SwitchScanTriggerInputEnum.Ttl0);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.Ttl1, (int)SwitchScanTriggerInputEnum.Ttl1);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.Ttl2, (int)SwitchScanTriggerInputEnum.Ttl2);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.Ttl3, (int)SwitchScanTriggerInputEnum.Ttl3);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.Ttl4, (int)SwitchScanTriggerInputEnum.Ttl4);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.Ttl5, (int)SwitchScanTriggerInputEnum.Ttl5);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.Ttl6, (int)SwitchScanTriggerInputEnum.Ttl6);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.Ttl7, (int)SwitchScanTriggerInputEnum.Ttl7);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.PxiStar, (int)SwitchScanTriggerInputEnum.PxiStar);
            
            // SoftwareTrigger (3) has no advanced output counterpart. The module entries after it
            // are added in string-sort order (1, 10, 11, 12, 2, ...), which does not affect
            // lookups.
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.SoftwareTrigger, (int)SwitchScanTriggerInputEnum.SoftwareTrigger);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.FrontConnector, (int)SwitchScanTriggerInputEnum.FrontConnector);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.FrontConnectorModule1, (int)SwitchScanTriggerInputEnum.FrontConnectorModule1);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.FrontConnectorModule10, (int)SwitchScanTriggerInputEnum.FrontConnectorModule10);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.FrontConnectorModule11, (int)SwitchScanTriggerInputEnum.FrontConnectorModule11);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.FrontConnectorModule12, (int)SwitchScanTriggerInputEnum.FrontConnectorModule12);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.FrontConnectorModule2, (int)SwitchScanTriggerInputEnum.FrontConnectorModule2);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.FrontConnectorModule3, (int)SwitchScanTriggerInputEnum.FrontConnectorModule3);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.FrontConnectorModule4, (int)SwitchScanTriggerInputEnum.FrontConnectorModule4);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.FrontConnectorModule5, (int)SwitchScanTriggerInputEnum.FrontConnectorModule5);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.FrontConnectorModule6, (int)SwitchScanTriggerInputEnum.FrontConnectorModule6);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.FrontConnectorModule7, (int)SwitchScanTriggerInputEnum.FrontConnectorModule7);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.FrontConnectorModule8, (int)SwitchScanTriggerInputEnum.FrontConnectorModule8);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.FrontConnectorModule9, (int)SwitchScanTriggerInputEnum.FrontConnectorModule9);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.RearConnector, (int)SwitchScanTriggerInputEnum.RearConnector);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.RearConnectorModule1, (int)SwitchScanTriggerInputEnum.RearConnectorModule1);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.RearConnectorModule10, (int)SwitchScanTriggerInputEnum.RearConnectorModule10);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.RearConnectorModule11, (int)SwitchScanTriggerInputEnum.RearConnectorModule11);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.RearConnectorModule12, (int)SwitchScanTriggerInputEnum.RearConnectorModule12);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.RearConnectorModule2, (int)SwitchScanTriggerInputEnum.RearConnectorModule2);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.RearConnectorModule3, (int)SwitchScanTriggerInputEnum.RearConnectorModule3);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.RearConnectorModule4, (int)SwitchScanTriggerInputEnum.RearConnectorModule4);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.RearConnectorModule5, (int)SwitchScanTriggerInputEnum.RearConnectorModule5);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.RearConnectorModule6, (int)SwitchScanTriggerInputEnum.RearConnectorModule6);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.RearConnectorModule7, (int)SwitchScanTriggerInputEnum.RearConnectorModule7);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.RearConnectorModule8, (int)SwitchScanTriggerInputEnum.RearConnectorModule8);
            scanTriggerInputStringToIntMapping.Add(SwitchScanTriggerInput.RearConnectorModule9, (int)SwitchScanTriggerInputEnum.RearConnectorModule9);

            // Mirror of the forward block, with key and value swapped. A trigger input added to
            // only one block would convert in one direction and throw in the other.
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.Immediate, SwitchScanTriggerInput.Immediate);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.External, SwitchScanTriggerInput.External);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.Ttl0, SwitchScanTriggerInput.Ttl0);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.Ttl1, SwitchScanTriggerInput.Ttl1);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.Ttl2, SwitchScanTriggerInput.Ttl2);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.Ttl3, SwitchScanTriggerInput.Ttl3);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.Ttl4, SwitchScanTriggerInput.Ttl4);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.Ttl5, SwitchScanTriggerInput.Ttl5);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.Ttl6, SwitchScanTriggerInput.Ttl6);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.Ttl7, SwitchScanTriggerInput.Ttl7);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.PxiStar, SwitchScanTriggerInput.PxiStar);

            // As in the forward table, SoftwareTrigger maps to 3 and the connectors map to codes
            // of 1000 and above, all taken from the enum below.
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.SoftwareTrigger, SwitchScanTriggerInput.SoftwareTrigger);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.FrontConnector, SwitchScanTriggerInput.FrontConnector);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.FrontConnectorModule1, SwitchScanTriggerInput.FrontConnectorModule1);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.FrontConnectorModule10, SwitchScanTriggerInput.FrontConnectorModule10);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.FrontConnectorModule11, SwitchScanTriggerInput.FrontConnectorModule11);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.FrontConnectorModule12, SwitchScanTriggerInput.FrontConnectorModule12);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.FrontConnectorModule2, SwitchScanTriggerInput.FrontConnectorModule2);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.FrontConnectorModule3, SwitchScanTriggerInput.FrontConnectorModule3);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.FrontConnectorModule4, SwitchScanTriggerInput.FrontConnectorModule4);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.FrontConnectorModule5, SwitchScanTriggerInput.FrontConnectorModule5);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.FrontConnectorModule6, SwitchScanTriggerInput.FrontConnectorModule6);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.FrontConnectorModule7, SwitchScanTriggerInput.FrontConnectorModule7);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.FrontConnectorModule8, SwitchScanTriggerInput.FrontConnectorModule8);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.FrontConnectorModule9, SwitchScanTriggerInput.FrontConnectorModule9);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.RearConnector, SwitchScanTriggerInput.RearConnector);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.RearConnectorModule1, SwitchScanTriggerInput.RearConnectorModule1);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.RearConnectorModule10, SwitchScanTriggerInput.RearConnectorModule10);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.RearConnectorModule11, SwitchScanTriggerInput.RearConnectorModule11);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.RearConnectorModule12, SwitchScanTriggerInput.RearConnectorModule12);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.RearConnectorModule2, SwitchScanTriggerInput.RearConnectorModule2);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.RearConnectorModule3, SwitchScanTriggerInput.RearConnectorModule3);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.RearConnectorModule4, SwitchScanTriggerInput.RearConnectorModule4);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.RearConnectorModule5, SwitchScanTriggerInput.RearConnectorModule5);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.RearConnectorModule6, SwitchScanTriggerInput.RearConnectorModule6);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.RearConnectorModule7, SwitchScanTriggerInput.RearConnectorModule7);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.RearConnectorModule8, SwitchScanTriggerInput.RearConnectorModule8);
            scanTriggerInputIntToStringMapping.Add((int)SwitchScanTriggerInputEnum.RearConnectorModule9, SwitchScanTriggerInput.RearConnectorModule9);
        }

        /// <summary>
        /// Returns the trigger input name for a device code. For example, 1023 gives
        /// SwitchScanTriggerInput.RearConnectorModule3 and 1 gives
        /// SwitchScanTriggerInput.Immediate.
        /// </summary>
        internal static string GetTriggerInputStringValueFromIntKey(int value)
        {
            // There is no ContainsKey check here, so a code outside the 38 listed, such as 0,
            // makes the indexer throw KeyNotFoundException rather than an exception built by
            // SwitchExceptionBuilder.
            return scanTriggerInputIntToStringMapping[value];
        }

        /// <summary>
        /// Returns the device code for a trigger input name. For example,
        /// SwitchScanTriggerInput.FrontConnector gives 1001 and
        /// SwitchScanTriggerInput.SoftwareTrigger gives 3.
        /// </summary>
        internal static int GetTriggerInputIntValueFromStringKey(string value)
        {
            // A null name makes ContainsKey throw ArgumentNullException, so the exception below is
            // raised only for non-null names that are missing from the table.
            if (scanTriggerInputStringToIntMapping.ContainsKey(value))
            {
                return scanTriggerInputStringToIntMapping[value];
            }
            else
            {
                // Raised with the xUnsupportedPropertyValue resource text and no parameter name,
                // matching the advanced output mapping rather than the bus-line and connector
                // mappings.
                throw SwitchExceptionBuilder.UnsupportedValue(
                    SwitchExceptionBuilder.GetResourceString("xUnsupportedPropertyValue"));
            }
        }

        /// <summary>
        /// Private nested enum that holds the device codes. Apart from Immediate and
        /// SoftwareTrigger, every value is cast from ScanAdvanceOutputEnum, so renumbering a member
        /// there changes the matching value here without any edit to this file.
        /// </summary>
        enum SwitchScanTriggerInputEnum
        {
            /// <summary>
            /// Immediate takes 1, a value that ScanAdvanceOutputEnum does not use, so it cannot
            /// collide with a code shared with the advanced outputs.
            /// </summary>
            Immediate = 1,
            /// <summary>
            /// External is 2 through the cast, the same code as the External advanced output.
            /// </summary>
            External = (int)ScanAdvanceOutputEnum.External,
            /// <summary>
            /// SoftwareTrigger takes 3, which lies between External (2) and the first TTL code
            /// (111) and is also unused by ScanAdvanceOutputEnum.
            /// </summary>
            SoftwareTrigger = 3,
            Ttl0 = (int)ScanAdvanceOutputEnum.Ttl0,
            Ttl1 = (int)ScanAdvanceOutputEnum.Ttl1,
            Ttl2 = (int)ScanAdvanceOutputEnum.Ttl2,
            Ttl3 = (int)ScanAdvanceOutputEnum.Ttl3,
            Ttl4 = (int)ScanAdvanceOutputEnum.Ttl4,
            Ttl5 = (int)ScanAdvanceOutputEnum.Ttl5,
            Ttl6 = (int)ScanAdvanceOutputEnum.Ttl6,
            Ttl7 = (int)ScanAdvanceOutputEnum.Ttl7,
            PxiStar = (int)ScanAdvanceOutputEnum.PxiStar,
            /// <summary>
            /// RearConnector is 1000 and FrontConnector is 1001. Module n is 1020 + n on the rear
            /// and 1040 + n on the front, so RearConnectorModule12 is 1032 and
            /// FrontConnectorModule12 is 1052.
            /// </summary>
            RearConnector = (int)ScanAdvanceOutputEnum.RearConnector,
            FrontConnector = (int)ScanAdvanceOutputEnum.FrontConnector,
            RearConnectorModule1 = (int)ScanAdvanceOutputEnum.RearConnectorModule1,
            RearConnectorModule2 = (int)ScanAdvanceOutputEnum.RearConnectorModule2,
            RearConnectorModule3 = (int)ScanAdvanceOutputEnum.RearConnectorModule3,
            RearConnectorModule4 = (int)ScanAdvanceOutputEnum.RearConnectorModule4,
            RearConnectorModule5 = (int)ScanAdvanceOutputEnum.RearConnectorModule5,
            RearConnectorModule6 = (int)ScanAdvanceOutputEnum.RearConnectorModule6,
            RearConnectorModule7 = (int)ScanAdvanceOutputEnum.RearConnectorModule7,
            RearConnectorModule8 = (int)ScanAdvanceOutputEnum.RearConnectorModule8,
            RearConnectorModule9 = (int)ScanAdvanceOutputEnum.RearConnectorModule9,
            RearConnectorModule10 = (int)ScanAdvanceOutputEnum.RearConnectorModule10,
            RearConnectorModule11 = (int)ScanAdvanceOutputEnum.RearConnectorModule11,
            RearConnectorModule12 = (int)ScanAdvanceOutputEnum.RearConnectorModule12,
            FrontConnectorModule1 = (int)ScanAdvanceOutputEnum.FrontConnectorModule1,
            FrontConnectorModule2 = (int)ScanAdvanceOutputEnum.FrontConnectorModule2,
            FrontConnectorModule3 = (int)ScanAdvanceOutputEnum.FrontConnectorModule3,
            FrontConnectorModule4 = (int)ScanAdvanceOutputEnum.FrontConnectorModule4,
            FrontConnectorModule5 = (int)ScanAdvanceOutputEnum.FrontConnectorModule5,
            FrontConnectorModule6 = (int)ScanAdvanceOutputEnum.FrontConnectorModule6,
            FrontConnectorModule7 = (int)ScanAdvanceOutputEnum.FrontConnectorModule7,
            FrontConnectorModule8 = (int)ScanAdvanceOutputEnum.FrontConnectorModule8,
            FrontConnectorModule9 = (int)ScanAdvanceOutputEnum.FrontConnectorModule9,
            FrontConnectorModule10 = (int)ScanAdvanceOutputEnum.FrontConnectorModule10,
            FrontConnectorModule11 = (int)ScanAdvanceOutputEnum.FrontConnectorModule11,
            FrontConnectorModule12 = (int)ScanAdvanceOutputEnum.FrontConnectorModule12,
        }
    }
}
