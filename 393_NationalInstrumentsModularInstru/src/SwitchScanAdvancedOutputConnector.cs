using NationalInstruments;
using NationalInstruments.ModularInstruments;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Represents the scan advanced output connector constants
    /// </summary>
    public static class SwitchScanAdvancedOutputConnector
    {
        /// <summary>
        /// Same spellings as SwitchScanTriggerInputConnector and the connector entries in
        /// SwitchScanAdvancedOutput. Changing one copy alone would split values that now agree.
        /// </summary>
        private const string _frontConnector = @"FrontConnector";
        private const string _rearConnector = @"RearConnector";

        /// <summary>
        /// Selects the front connector as the connector where the scan advanced output would be driven.
        /// </summary>
        public static string FrontConnector
        {
            // Returns constant text. No module number is attached here.
            get
            {
                return _frontConnector;
            }
        }

        /// <summary>
        /// Selects the rear connector as the connector where the scan advanced output would be driven.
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
