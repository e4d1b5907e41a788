using NationalInstruments;
using NationalInstruments.ModularInstruments;
using System.Linq;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Represents the scan trigger input connector constants
    /// </summary>
    public static class SwitchScanTriggerInputConnector
    {
        /// <summary>
        /// These two values are spelled exactly as the matching entries in SwitchScanAdvancedOutput
        /// and SwitchScanAdvancedOutputConnector.
        /// </summary>
        private const string _frontConnector = @"FrontConnector";
        private const string _rearConnector = @"RearConnector";

        /// <summary>
        /// Selects the front connector as the connector where the scan trigger from the bus would be routed.
        /// </summary>
        public static string FrontConnector
        {
            // Returns constant text each time, with no state behind it.
            get
            {
                return _frontConnector;
            }
        }

        /// <summary>
        /// Selects the rear connector as the connector where the scan trigger from the bus would be routed.
        /// </summary>
        public static string RearConnector
        {
            get
            {
                return _rearConnector;
            }
        }
    }
}
