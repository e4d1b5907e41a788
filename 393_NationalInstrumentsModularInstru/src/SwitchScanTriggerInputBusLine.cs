using NationalInstruments;
using NationalInstruments.ModularInstruments;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Represents the scan trigger input bus line constants
    /// </summary>
    public static class SwitchScanTriggerInputBusLine
    {
        /// <summary>
        /// The set is None plus Ttl0 to Ttl7, nine values in all. It matches
        /// SwitchScanAdvancedOutputBusLine entry for entry, with no External option.
        /// </summary>
        private const string _none = @"None";
        /// <summary>
        /// Each TtlN constant holds the text "TtlN" for N from 0 to 7. Renaming one alters what
        /// callers pass for that line.
        /// </summary>
        private const string _ttl0 = @"Ttl0";
        private const string _ttl1 = @"Ttl1";
        private const string _ttl2 = @"Ttl2";
        private const string _ttl3 = @"Ttl3";
        private const string _ttl4 = @"Ttl4";
        private const string _ttl5 = @"Ttl5";
        private const string _ttl6 = @"Ttl6";
        private const string _ttl7 = @"Ttl7";

        /// <summary>
        /// No trigger source selected.
        /// </summary>
        public static string None
        {
            // Read-only and stateless, so repeated reads always give the same text.
            get
            {
                return _none;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG0 as the trigger source.
        /// </summary>
        public static string Ttl0
        {
            // Ttl1 through Ttl7 below follow this same shape, each returning its own constant and
            // nothing else.
            get
            {
                return _ttl0;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG1 as the trigger source.
        /// </summary>
        public static string Ttl1
        {
            get
            {
                return _ttl1;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG2 as the trigger source.
        /// </summary>
        public static string Ttl2
        {
            get
            {
                return _ttl2;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG3 as the trigger source.
        /// </summary>
        public static string Ttl3
        {
            get
            {
                return _ttl3;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG4 as the trigger source.
        /// </summary>
        public static string Ttl4
        {
            get
            {
                return _ttl4;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG5 as the trigger source.
        /// </summary>
        public static string Ttl5
        {
            get
            {
                return _ttl5;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG6 as the trigger source.
        /// </summary>
        public static string Ttl6
        {
            get
            {
                return _ttl6;
            }
        }

        /// <summary>
        /// Selects the PXI_TRIG7 as the trigger source.
        /// </summary>
        public static string Ttl7
        {
            get
            {
                return _ttl7;
            }
        }
    }
}
