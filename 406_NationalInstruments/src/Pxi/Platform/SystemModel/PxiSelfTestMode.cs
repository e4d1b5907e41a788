namespace NationalInstruments.Pxi.Platform.SystemModel
{
    /// <summary>
    /// The self-test modes a PXI catalog item reports (the value of its supported self-test modes).
    /// </summary>
    public enum PxiSelfTestMode
    {
        /// <summary>No self test.</summary>
        None,

        /// <summary>Self test is possible, but not started from the chassis.</summary>
        NotFromTheChassis,
    }
}
