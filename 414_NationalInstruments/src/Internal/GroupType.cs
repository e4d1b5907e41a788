using System;

namespace NationalInstruments.Internal
{
    /// <summary>
    /// Represents a selectable criterion for network discovery.
    /// </summary>
    public enum GroupType
    {
        /// <summary>
        /// Represents systems and NI-DAQmx devices based on the NI-SystemApi APIs.
        /// </summary>
        SystemAPI = 1,
        
        /// <summary>
        /// Represents NI-DAQmx systems and devices.
        /// </summary>
        DAQ = 2,

        /// <summary>
        /// Represents General Purpose Interface Bus
        /// </summary>
        GPIB = 3,

        /// <summary>
        /// Represents the Virtual Instrument Software Architecture
        /// </summary>
        VISA = 4,

        /// <summary>
        /// Represents NI-RIO systems and other embedded systems.
        /// </summary>
        RIO = 5,

        /// <summary>
        /// Represents a FieldPoint controller.
        /// </summary>
        FieldPoint = 6,

        /// <summary>
        /// Represents NI-IMAQ or NI-IMAQdx network connected cameras.
        /// </summary>
        IMAQ = 7,

        /// <summary>
        /// Represents NI-Motion controllers for NI SoftMotion Devices.
        /// </summary>
        Motion = 8,

        /// <summary>
        /// Represents the Versa Module Eurocard extensions for instrumentation interface.
        /// </summary>
        VXI = 9,

        /// <summary>
        /// Represents CAN network hardware.
        /// </summary>
        CAN = 10,

        /// <summary>
        /// Represents PXI chassis.
        /// </summary>
        PXI = 11,

        /// <summary>
        /// Represents Serial Ports
        /// </summary>
        Serial = 12,

        /// <summary>
        /// Represents Single Chase System controllers and NIS-DAQmx endpoints
        /// </summary>
        SCS = 13,

        /// <summary>
        /// Represents Precision Time Protocol (IEEE 1588) network hardware.
        /// </summary>
        PTP1588 = 14,

        /// <summary>
        /// Represents CAN FD network hardware.
        /// </summary>
        XNET = 15,

        /// <summary>
        /// Represents Modular Instruments network hardware.
        /// </summary>
        ModularInstruments = 16,
 
        /// <summary>
        /// Represents NI C-Series Interfaces.
        /// </summary>                
       OSI = 17,

        /// <summary>
        /// Represents RF signal generator and analyzer hardware.
        /// </summary>
        RF = 18,

        /// <summary>
        /// Represents dynamic connections between LabVIEW Core and various hardware configurations.
        /// </summary>
        LabVIEWCore = 19,

        /// <summary>
        /// Represents LabVIEW RealTime and NI cRIO hardware.
        /// </summary>
        LabVIEWRealTime = 20,

        /// <summary>
        /// Represents LabVIEW WebTech connection hardware.
        /// </summary>
        WebTech = 21
    }
}
