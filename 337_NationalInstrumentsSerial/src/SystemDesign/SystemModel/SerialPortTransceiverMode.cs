namespace NationalInstruments.Serial.SystemDesign.SystemModel
{
    /// <summary>
    /// Transceiver modes available on Serial (COM).
    /// </summary>
    public enum SerialPortTransceiverMode : uint
    {
        // Constants for RS-232. Support bufferless termination
        /// <summary>
        /// Four Wire Auto, RS-232 only.
        /// </summary>
        FourWireAuto = 128,

        // Constants for RS-485. DOES NOT SUPPORT BUFFERLESS TERMINATION
        /// <summary>
        /// Two Wire, RS-485 only.
        /// </summary>
        TwoWireWithEcho = 129,

        /// <summary>
        /// Two Wire No Echo, RS-485 only.
        /// </summary>
        TwoWireWithNoEcho = 130,

        /// <summary>
        /// Two Wire Auto, RS-485 only.
        /// </summary>
        TwoWireAuto = 131,

        /// <summary>
        /// Transceiver mode for RS-485 only. Data Terminal Equipment. Same as VISA_ASRL_485_DTE_1 = 0
        /// </summary>
        DTE = 0x0,

        /// <summary>
        /// Transceiver mode for RS-485 only. Data Communications Equipment. Same as VISA_ASRL_485_DCE_1 = 1
        /// </summary>
        DCE = 0x1,

        /// <summary>
        /// Transceiver mode for both RS-232 and RS-485. Driver decides.
        /// </summary>
        Auto = 0x2
    }
}
