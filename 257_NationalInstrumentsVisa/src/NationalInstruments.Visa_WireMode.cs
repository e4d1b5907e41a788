namespace NationalInstruments.Visa
{
    /// <summary>
    /// Specifies the wire mode of a Serial session.
    /// </summary>
    public enum WireMode : short
    {
        /// <summary>
        /// 4-wire RS-485
        /// </summary>
        Rs485Wire4 = 0,

        /// <summary>
        /// 2-wire, DTR line echo mode
        /// </summary>
        Rs485Wire2DtrEcho = 1,

        /// <summary>
        /// 2-wire, use DTR line to control the direction of the transceiver.
        /// DTR = ON, transceiver is transmitting.
        /// DTR = OFF, transceiver is receiving.
        /// </summary>
        Rs485Wire2DtrControl = 2,

        /// <summary>
        /// 2-wire RS-485 automatic echo cancellation
        /// </summary>
        Rs485Wire2Auto = 3,

        /// <summary>
        /// Transmit and receive on TXD, RXD, RTS, DTR, and CTS lines in RS-232-compliant
        /// DTE configuration.
        /// </summary>
        Rs232Dte = 128,

        /// <summary>
        /// Transmit and receive on TXD, RXD, RTS, DTR, and CTS lines in RS-232-compliant
        /// DCE configuration.
        /// </summary>
        Rs232Dce = 129,

        /// <summary>
        /// RS-232 with automatic selection of the DTE or DCE configuration.
        /// </summary>
        Rs232Auto = 130,

        /// <summary>
        /// Unknown wire mode.
        /// </summary>
        Unknown = -1
    }
}
