namespace NationalInstruments.SystemDiagram.Design;

/// <summary>
/// Extension methods for the <see cref="SupportedDeviceResetModes"/> values supplied by the user.
/// </summary>
internal static class SupportedDeviceResetModesExtensions
{
    /// <summary>
    /// Maps each mode to its operation code explicitly, so reordering the enum cannot change the
    /// values that are sent. Any value not defined by the enum throws.
    /// </summary>
    public static int ToOperationMode(this SupportedDeviceResetModes supportedMode) => supportedMode switch
    {
        SupportedDeviceResetModes.ReinitializeHardware => 0,
        SupportedDeviceResetModes.ClearSoftwareSettings => 1,
        _ => throw new System.InvalidOperationException("User selected reset mode has an invalid value."),
    };
}

/// <summary>
/// Extension methods for the <see cref="SupportedDeviceSelfTestModes"/> values supplied by the user.
/// </summary>
internal static class SupportedDeviceSelfTestModesExtensions
{
    /// <summary>
    /// The codes 0 to 2 are set here, not taken from the enum's implicit values. Undefined casts
    /// throw.
    /// </summary>
    public static int ToOperationMode(this SupportedDeviceSelfTestModes supportedMode) => supportedMode switch
    {
        SupportedDeviceSelfTestModes.Basic => 0,
        SupportedDeviceSelfTestModes.Intermediate => 1,
        SupportedDeviceSelfTestModes.Full => 2,
        _ => throw new System.InvalidOperationException("User selected self-test mode has an invalid value."),
    };
}
