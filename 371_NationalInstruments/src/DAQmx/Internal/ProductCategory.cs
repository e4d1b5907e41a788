namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Lists the possible value of property 
    /// ProductCategory.
    /// </summary>
    internal enum ProductCategory
    {
        /// <summary>
        /// M Series DAQ
        /// </summary>
        MSeriesDAQ = 14643,

        /// <summary>
        /// X Series DAQ
        /// </summary>
        XSeriesDAQ = 15858,

        /// <summary>
        /// E Series DAQ
        /// </summary>
        ESeriesDAQ = 14642,

        /// <summary>
        /// S Series DAQ
        /// </summary>
        SSeriesDAQ = 14644,

        /// <summary>
        /// B Series DAQ
        /// </summary>
        BSeriesDAQ = 14662,

        /// <summary>
        /// SC Series DAQ
        /// </summary>
        SCSeriesDAQ = 14645,

        /// <summary>
        /// USB DAQ
        /// </summary>
        USBDAQ = 14646,

        /// <summary>
        /// AO Series
        /// </summary>
        AOSeries = 14647,

        /// <summary>
        /// Digital IO
        /// </summary>
        DigitalIO = 14648,

        /// <summary>
        /// TIO Series
        /// </summary>
        TIOSeries = 14661,

        /// <summary>
        /// DSA
        /// </summary>
        DSA = 14649,

        /// <summary>
        /// Switches
        /// </summary>
        Switches = 14650,

        /// <summary>
        /// Compact DAQ Chassis
        /// </summary>
        CompactDAQChassis = 14658,

        /// <summary>
        /// Compact RIO Chassis
        /// </summary>
        CompactRIOChassis = 16144,

        /// <summary>
        /// C Series Module
        /// </summary>
        CSeriesModule = 14659,

        /// <summary>
        /// SCXI Module
        /// </summary>
        SCXIModule = 14660,

        /// <summary>
        /// SCC Connector Block
        /// </summary>
        SCCConnectorBlock = 14704,

        /// <summary>
        /// SCC Module
        /// </summary>
        SCCModule = 14705,

        /// <summary>
        /// NI ELVIS
        /// </summary>
        NIELVIS = 14755,

        /// <summary>
        /// Network DAQ
        /// </summary>
        NetworkDAQ = 14829,

        /// <summary>
        /// SC Express
        /// </summary>
        SCExpress = 15886,

        /// <summary>
        /// Unknown product category
        /// </summary>
        Unknown = 12588,

        /// <summary>
        /// FieldDAQ
        /// </summary>
        FieldDAQ = 16151,
    }
}
