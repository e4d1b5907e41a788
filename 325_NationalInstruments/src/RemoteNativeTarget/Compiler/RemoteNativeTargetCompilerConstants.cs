namespace NationalInstruments.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// PrimaryEngine-visible constants for source model identification, etc.
    /// </summary>
    public static class RemoteNativeTargetCompilerConstants
    {
        /// <summary>
        /// The unique name of the ITargetModel implementation that supports Remote Native Targets.
        /// </summary>
        public const string Kind = "NationalInstruments.Target.NativeRemote";

    }
}
