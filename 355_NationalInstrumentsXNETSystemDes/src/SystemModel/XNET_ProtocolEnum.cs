namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel
{
    /// <summary>
    /// Bus protocols of an XNET port
    /// </summary>
    public enum XNET_ProtocolEnum
    {
        /// <summary>
        /// The explicit values fix each protocol's number.
        /// </summary>
        CAN = 0,
        FlexRay = 1,
        LIN = 2,
    }
}
