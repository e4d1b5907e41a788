using System.Linq;

namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Driver groups that are defined and used by plug-ins.
    /// 
    /// Register Extension – Hardware & Software, Add to/Remove from System
    /// </summary>
    public enum GroupType : int
    {
        /// <summary>
        /// Hardware or software
        /// </summary>
        SystemAPI = 1,

        /// <summary>
        /// Hardware
        /// <remarks>Also, DAQmx Base</remarks>
        /// </summary>
        DAQ = 2,

        /// <summary>
        /// Hardware
        /// </summary>
        GPIB = 3,

        /// <summary>
        /// Hardware
        /// </summary>
        VISA = 4,

        /// <summary>
        /// Hardware
        /// </summary>
        RIO = 5,

        /// <summary>
        /// Hardware
        /// </summary>
        FieldPoint = 6,

        /// <summary>
        /// Hardware
        /// </summary>
        IMAQ = 7,

        /// <summary>
        /// Hardware
        /// </summary>
        Motion = 8,

        /// <summary>
        /// Hardware
        /// </summary>
        VXI = 9,

        /// <summary>
        /// Hardware
        /// </summary>
        CAN = 10,

        /// <summary>
        /// Hardware or Software
        /// </summary>
        PXI = 11,

        /// <summary>
        /// Hardware
        /// </summary>
        Serial = 12,

        /// <summary>
        /// Hardware
        /// </summary>
        SCS = 13,

        /// <summary>
        /// IEEE-1588 Precision Time Protocol
        /// </summary>
        PTP1588 = 14,

        /// <summary>
        /// Hardware
        /// </summary>
        XNET = 15,

        /// <summary>
        /// Hardware
        /// </summary>
        ModularInstruments = 16,

        /// <summary>
        /// Hardware
        /// </summary>
        OSI = 17,

        /// <summary>
        /// Hardware
        /// </summary>
        RF = 18,

        /// <summary>
        /// Software
        /// </summary>
        LabVIEWCore = 19,

        /// <summary>
        /// Software
        /// </summary>
        LabVIEWRealTime = 20,

        /// <summary>
        /// Software
        /// <remarks>WebTech Engine</remarks>
        /// </summary>
        WebTech = 21

    }
}
