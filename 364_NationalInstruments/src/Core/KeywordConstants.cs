namespace NationalInstruments.Core
{
    // Written new (no part declares it): the target keywords that plug-ins' [BindsToKeyword] and
    // [BindsIfOwningTargetHasKeyword] arguments name (352's VISA palettes and name control provider, 233's real-time
    // services); the values are the keyword names the targets' envoys carry (405's BindingKeywords, 309's PaletteConstants).

    /// <summary>
    /// Names of the binding keywords (in no namespace) of the targets that code runs on.
    /// </summary>
    public static class KeywordConstants
    {
        /// <summary>The keyword of a native target (the palettes of native targets bind to it).</summary>
        public const string NativeTarget = "NativeTarget";

        /// <summary>The keyword of a native target that runs in the editor's process.</summary>
        public const string InProcessNativeDesktopTarget = "InProcessNativeDesktopTarget";

        /// <summary>The keyword of a target that runs code on another system.</summary>
        public const string RemoteExecutionTarget = "RemoteExecutionTarget";

        /// <summary>
        /// The keywords of kinds of target devices.
        /// </summary>
        public static class TargetDeviceTypeKeywords
        {
            /// <summary>The keyword every remote execution target carries, whatever its device.</summary>
            public const string Generic_RemoteExecutionTarget = RemoteExecutionTarget;
        }
    }
}
