namespace NationalInstruments.Serial.SystemManagement
{
    /// <summary>
    /// COM Port Transceiver Modes. matched from the nMxSerl.h header file that .NET generates.
    /// </summary>
    public enum SerialPortTransceiverModes : uint
    {
        /// <summary>
        /// 4-wire auto 
        /// </summary>
        FourWireAuto = 0x80,

        /// <summary>
        /// 2-wire with echo
        /// </summary>
        TwoWireWithEcho = 0x81,

        /// <summary>
        /// 2-wire with no echo
        /// </summary>
        TwoWireWithNoEcho = 0x82,

        /// <summary>
        /// 2-wire auto
        /// </summary>
        TwoWireAuto = 0x83,

        /// <summary>
        /// DTE (Data Terminal Equipment)
        /// </summary>
        DTE = 0x00,

        /// <summary>
        /// DCE (Data Communications Equipment)
        /// </summary>
        DCE = 0x01,

        /// <summary>
        /// RS232 Auto
        /// </summary>
        Auto = 0x02,
    }
}
