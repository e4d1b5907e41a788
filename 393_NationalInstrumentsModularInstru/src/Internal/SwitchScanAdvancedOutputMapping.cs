/*
 * Translates scan advanced output terminal names to and from their integer device codes. It uses
 * two dictionaries that the static constructor fills once, pairing SwitchScanAdvancedOutput string
 * constants with ScanAdvanceOutputEnum values. Name-to-code lookups are guarded and report unknown
 * names through SwitchExceptionBuilder, while code-to-name lookups index the table directly. After
 * construction, the dictionaries are only read. Both tables receive the same 37 pairs, so a name
 * converted to a code converts back to the same name.
 */
using System.Collections.Generic;

namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    /// <summary>
    /// This class is designed for offline usage, outside of the SwitchSession.
    /// </summary>
    internal static class SwitchScanAdvancedOutputMapping
    {
        /// <summary>
        /// Keyed by the output name strings and read by GetAdvancedOutputIntValueFromStringKey. The
        /// default string comparer of Dictionary is ordinal and case-sensitive, so a name that
        /// differs only in letter case is not found and is reported as unsupported.
        /// </summary>
        static private Dictionary<string, int> scanAdvancedOutputStringToIntMapping = new Dictionary<string, int>();
        /// <summary>
        /// Reverse table keyed by device code and read by GetAdvancedOutputStringValueFromIntKey.
        /// For conversions to round-trip, it must hold exactly the pairs of the forward table with
        /// key and value swapped.
        /// </summary>
        static private Dictionary<int, string> scanAdvancedOutputIntToStringMapping = new Dictionary<int, string>();

        /// <summary>
        /// Runs once, before the first use of either lookup method. Dictionary.Add throws on a
        /// duplicate key, so two SwitchScanAdvancedOutput constants with the same string would make
        /// the type initializer fail, and every later call into this class would then throw
        /// TypeInitializationException.
        /// </summary>
        static SwitchScanAdvancedOutputMapping()
        {
            // The module entries below are added in string-sort order (1, 10, 11, 12, 2, ...).
            // Insertion order does not affect dictionary lookups, so a new terminal can be added
            // anywhere in the block, as long as it is also added to the reverse block.
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.None, (int)ScanAdvanceOutputEnum.None);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.External, (int)ScanAdvanceOutputEnum.External);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.Ttl0, (int)ScanAdvanceOutputEnum.Ttl0);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.Ttl1, (int)ScanAdvanceOutputEnum.Ttl1);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.Ttl2, (int)ScanAdvanceOutputEnum.Ttl2);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.Ttl3, (int)ScanAdvanceOutputEnum.Ttl3);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.Ttl4, (int)ScanAdvanceOutputEnum.Ttl4);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.Ttl5, (int)ScanAdvanceOutputEnum.Ttl5);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.Ttl6, (int)ScanAdvanceOutputEnum.Ttl6);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.Ttl7, (int)ScanAdvanceOutputEnum.Ttl7);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.FrontConnector, (int)ScanAdvanceOutputEnum.FrontConnector);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.FrontConnectorModule1, (int)ScanAdvanceOutputEnum.FrontConnectorModule1);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.FrontConnectorModule10, (int)ScanAdvanceOutputEnum.FrontConnectorModule10);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.FrontConnectorModule11, (int)ScanAdvanceOutputEnum.FrontConnectorModule11);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.FrontConnectorModule12, (int)ScanAdvanceOutputEnum.FrontConnectorModule12);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.FrontConnectorModule2, (int)ScanAdvanceOutputEnum.FrontConnectorModule2);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.FrontConnectorModule3, (int)ScanAdvanceOutputEnum.FrontConnectorModule3);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.FrontConnectorModule4, (int)ScanAdvanceOutputEnum.FrontConnectorModule4);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.FrontConnectorModule5, (int)ScanAdvanceOutputEnum.FrontConnectorModule5);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.FrontConnectorModule6, (int)ScanAdvanceOutputEnum.FrontConnectorModule6);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.FrontConnectorModule7, (int)ScanAdvanceOutputEnum.FrontConnectorModule7);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.FrontConnectorModule8, (int)ScanAdvanceOutputEnum.FrontConnectorModule8);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.FrontConnectorModule9, (int)ScanAdvanceOutputEnum.FrontConnectorModule9);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.RearConnector, (int)ScanAdvanceOutputEnum.RearConnector);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.RearConnectorModule1, (int)ScanAdvanceOutputEnum.RearConnectorModule1);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.RearConnectorModule10, (int)ScanAdvanceOutputEnum.RearConnectorModule10);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.RearConnectorModule11, (int)ScanAdvanceOutputEnum.RearConnectorModule11);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.RearConnectorModule12, (int)ScanAdvanceOutputEnum.RearConnectorModule12);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.RearConnectorModule2, (int)ScanAdvanceOutputEnum.RearConnectorModule2);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.RearConnectorModule3, (int)ScanAdvanceOutputEnum.RearConnectorModule3);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.RearConnectorModule4, (int)ScanAdvanceOutputEnum.RearConnectorModule4);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.RearConnectorModule5, (int)ScanAdvanceOutputEnum.RearConnectorModule5);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.RearConnectorModule6, (int)ScanAdvanceOutputEnum.RearConnectorModule6);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.RearConnectorModule7, (int)ScanAdvanceOutputEnum.RearConnectorModule7);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.RearConnectorModule8, (int)ScanAdvanceOutputEnum.RearConnectorModule8);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.RearConnectorModule9, (int)ScanAdvanceOutputEnum.RearConnectorModule9);
            scanAdvancedOutputStringToIntMapping.Add(SwitchScanAdvancedOutput.PxiStar, (int)ScanAdvanceOutputEnum.PxiStar);

            // Mirror of the block above, with key and value swapped. A new output added to only
            // one block would convert in one direction and fail in the other.
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.None, SwitchScanAdvancedOutput.None);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.External, SwitchScanAdvancedOutput.External);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.Ttl0, SwitchScanAdvancedOutput.Ttl0);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.Ttl1, SwitchScanAdvancedOutput.Ttl1);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.Ttl2, SwitchScanAdvancedOutput.Ttl2);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.Ttl3, SwitchScanAdvancedOutput.Ttl3);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.Ttl4, SwitchScanAdvancedOutput.Ttl4);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.Ttl5, SwitchScanAdvancedOutput.Ttl5);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.Ttl6, SwitchScanAdvancedOutput.Ttl6);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.Ttl7, SwitchScanAdvancedOutput.Ttl7);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.FrontConnector, SwitchScanAdvancedOutput.FrontConnector);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.FrontConnectorModule1, SwitchScanAdvancedOutput.FrontConnectorModule1);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.FrontConnectorModule10, SwitchScanAdvancedOutput.FrontConnectorModule10);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.FrontConnectorModule11, SwitchScanAdvancedOutput.FrontConnectorModule11);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.FrontConnectorModule12, SwitchScanAdvancedOutput.FrontConnectorModule12);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.FrontConnectorModule2, SwitchScanAdvancedOutput.FrontConnectorModule2);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.FrontConnectorModule3, SwitchScanAdvancedOutput.FrontConnectorModule3);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.FrontConnectorModule4, SwitchScanAdvancedOutput.FrontConnectorModule4);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.FrontConnectorModule5, SwitchScanAdvancedOutput.FrontConnectorModule5);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.FrontConnectorModule6, SwitchScanAdvancedOutput.FrontConnectorModule6);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.FrontConnectorModule7, SwitchScanAdvancedOutput.FrontConnectorModule7);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.FrontConnectorModule8, SwitchScanAdvancedOutput.FrontConnectorModule8);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.FrontConnectorModule9, SwitchScanAdvancedOutput.FrontConnectorModule9);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.RearConnector, SwitchScanAdvancedOutput.RearConnector);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.RearConnectorModule1, SwitchScanAdvancedOutput.RearConnectorModule1);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.RearConnectorModule10, SwitchScanAdvancedOutput.RearConnectorModule10);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.RearConnectorModule11, SwitchScanAdvancedOutput.RearConnectorModule11);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.RearConnectorModule12, SwitchScanAdvancedOutput.RearConnectorModule12);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.RearConnectorModule2, SwitchScanAdvancedOutput.RearConnectorModule2);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.RearConnectorModule3, SwitchScanAdvancedOutput.RearConnectorModule3);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.RearConnectorModule4, SwitchScanAdvancedOutput.RearConnectorModule4);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.RearConnectorModule5, SwitchScanAdvancedOutput.RearConnectorModule5);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.RearConnectorModule6, SwitchScanAdvancedOutput.RearConnectorModule6);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.RearConnectorModule7, SwitchScanAdvancedOutput.RearConnectorModule7);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.RearConnectorModule8, SwitchScanAdvancedOutput.RearConnectorModule8);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.RearConnectorModule9, SwitchScanAdvancedOutput.RearConnectorModule9);
            scanAdvancedOutputIntToStringMapping.Add((int)ScanAdvanceOutputEnum.PxiStar, SwitchScanAdvancedOutput.PxiStar);
        }

        /// <summary>
        /// Returns the output name for a device code. For example, 1047 gives
        /// SwitchScanAdvancedOutput.FrontConnectorModule7 and 0 gives
        /// SwitchScanAdvancedOutput.None.
        /// </summary>
        internal static string GetAdvancedOutputStringValueFromIntKey(int value)
        {
            // There is no ContainsKey check here, so a code outside the 37 listed, such as 1 or 3,
            // makes the indexer throw KeyNotFoundException rather than the exception built by
            // SwitchExceptionBuilder.
            return scanAdvancedOutputIntToStringMapping[value];
        }

        /// <summary>
        /// Returns the device code for an output name. For example, SwitchScanAdvancedOutput.Ttl3
        /// gives 114 and SwitchScanAdvancedOutput.PxiStar gives 125.
        /// </summary>
        internal static int GetAdvancedOutputIntValueFromStringKey(string value)
        {
            // A null name makes ContainsKey throw ArgumentNullException, so only non-null names
            // that are missing from the table reach the else branch.
            if (scanAdvancedOutputStringToIntMapping.ContainsKey(value))
            {
                return scanAdvancedOutputStringToIntMapping[value];
            }
            else
            {
                // Raised with the xUnsupportedPropertyValue resource text and no parameter name,
                // unlike the bus-line and connector mappings, which pass the argument name.
                throw SwitchExceptionBuilder.UnsupportedValue(
                    SwitchExceptionBuilder.GetResourceString("xUnsupportedPropertyValue"));
            }
        }
    }
}
