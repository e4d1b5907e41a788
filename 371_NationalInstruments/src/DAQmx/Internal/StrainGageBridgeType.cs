namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the bridge configuration of a strain gage.
    /// </summary>
    internal enum StrainGageBridgeType
    {
        /// <summary>
        /// The full-bridge codes 10183 to 10185 and the half-bridge codes 10188 and 10189 leave a
        /// gap, so the configurations are not a dense range.
        /// </summary>
        FullBridgeI = 10183,
        FullBridgeII = 10184,
        FullBridgeIII = 10185,
        HalfBridgeI = 10188,
        HalfBridgeII = 10189,
        QuarterBridgeI = 10271,
        QuarterBridgeII = 10272
    }
}
