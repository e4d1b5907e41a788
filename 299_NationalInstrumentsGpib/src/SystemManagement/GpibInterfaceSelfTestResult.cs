namespace NationalInstruments.Gpib.SystemManagement
{
    /// <summary>
    /// The GPIB interface's self-test result, read from the device's property bag (GpibCustomTags.GPIBInterfaceSelfTestResult).
    /// Written new from its one caller, GpibSystemApiResourceChangeService: no file gives the driver's numbers, so each member
    /// takes the next free value (number not in the tree).
    /// </summary>
    internal enum GpibInterfaceSelfTestResult
    {
        Passed,
        IcNotNi,
        UnknownIcCounterfeit,
        ClockFrequencyPllFail,
    }
}
