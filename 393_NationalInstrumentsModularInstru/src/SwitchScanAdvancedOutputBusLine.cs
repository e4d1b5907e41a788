using NationalInstruments;
using NationalInstruments.ModularInstruments;

namespace NationalInstruments.ModularInstruments.GaldaLor
{
    /// <summary>
    /// Represents the scan advanced output bus line constants
    /// </summary>
    public static class SwitchScanAdvancedOutputBusLine
    {
        /// <summary>
        /// The nine values match SwitchScanTriggerInputBusLine exactly: None and Ttl0 to Ttl7.
        /// There is no External option.
        /// </summary>
        private const string _none = @"None";
        /// <summary>
        /// Each TtlN constant holds "TtlN", covering lines 0 to 7 only.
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
        /// Disables driving the scan advanced output.
        /// </summary>
        public static string None
        {
            // Read-only and stateless. The getter always yields the same constant.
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
            // The remaining Ttl getters repeat this shape with only the digit changed.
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
