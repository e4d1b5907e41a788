using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// The executable that last became reserved to run: a panel executable sets itself here when it is reserved and
    /// clears it when it goes idle while still set.
    /// </summary>
    internal static class ExecutableFunctionHacks
    {
        internal static ITopLevelPanelExecutable ActiveExecutable { get; set; }
    }
}
