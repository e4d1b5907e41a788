/*
 * Device categories as unsigned integers: generic kinds sit at 10 to 12, chassis kinds at 20 and
 * above.
 */
namespace NationalInstruments.Mxi.SystemManagement
{
    public enum DeviceCategory : uint
    {
        /// <summary>
        /// Zero is the default value, so an uninitialized category reads as Unknown.
        /// </summary>
        Unknown = 0,
        SystemController = 1,

        // Generic Categories
        PCI = 10,
        Expresscard = 11,
        Switchbox = 12,

        // Chassis Categories
        PXI = 20,
        CRIO = 30,
        USRP = 40,
        PXImc = 50
    }
}
