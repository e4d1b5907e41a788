/*
 * Lists the error-code groups as an enum whose members carry fixed integer values from 1 to 21.
 */
namespace NationalInstruments.Internal
{
    /// <summary>
    /// Values specify the group of errorcode to use.
    /// </summary>
    public enum GroupType
    {
        /// <summary>
        /// Numbering starts at 1, so a default GroupType value of 0 matches no named group, and the
        /// explicit values keep each number stable if members are reordered.
        /// </summary>
        SystemAPI = 1,
        DAQ = 2,
        GPIB = 3,
        VISA = 4,
        RIO = 5,
        FieldPoint = 6,
        IMAQ = 7,
        Motion = 8,
        VXI = 9,
        CAN = 10,
        PXI = 11,
        Serial = 12,
        SCS = 13,
        PTP1588 = 14,
        XNET = 15,
        ModularInstruments = 16,
        OSI = 17,
        RF = 18,
        LabVIEWCore = 19,
        LabVIEWRealTime = 20,
        WebTech = 21
    }
}
