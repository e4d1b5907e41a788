namespace NationalInstruments.DAQmx.Internal
{
    /// <summary>
    /// Specifies the method used to synchronize multiple devices.
    /// </summary>
    internal enum MultiDevSyncMethod
    {
        /// <summary>
        /// The first three codes and the last three form separate runs. Values cannot be inferred
        /// from their position in the list, so each new member needs its exact driver code.
        /// </summary>
        DSARefClk = 12543,
        DSASampTimebase = 12544,
        UnsyncOnDemand = 12545,
        MasterTimebase = 13609,
        RefClk = 13610,
        MixedSync = 13611
    }
}
