using JetBrains.Annotations;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Defines the type of client which lanuches a VI. This gets modified by other clients (e.g., NIOpenG) for its own purposes.
    /// </summary>
    [UsedImplicitly]
    internal enum ClientKind
    {
        /// <summary>
        /// These values are passed to native code, so each number must match the native client
        /// kind.
        /// </summary>
        kNoClientKind = 0,
        kDllClientKind = 1,
        kGenericClientKind = 2,
        kNSPluginClientKind = 3,
        kInitializeUIThreadClientKind = 4,
        kNETAssemblyClientKind = 5,
        kNcgClientKind = 6,
        kNClientKinds = 7,

        /// <summary>
        /// This value lies well outside the normal range of 0 to kNClientKinds.
        /// </summary>
        kBogusClient = 100000
    }
}
