/*
 * Names the scan advanced output bus lines, with None as zero, which is the enum's default.
 */
namespace NationalInstruments.ModularInstruments.GaldaLor.Internal
{
    internal enum SwitchScanAdvancedOutputBusLineEnum
    {
        None = 0,
        /// <summary>
        /// Ttl0 through Ttl7 run consecutively, so line n is 111 + n; Ttl3 is 114.
        /// </summary>
        Ttl0 = 111,
        Ttl1 = 112,
        Ttl2 = 113,
        Ttl3 = 114,
        Ttl4 = 115,
        Ttl5 = 116,
        Ttl6 = 117,
        Ttl7 = 118,
    }        
}
