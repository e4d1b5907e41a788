namespace NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol
{
    internal static class ComponentDebugFileInterface
    {
        /// <summary>
        /// A remote object which manages the RTSE deployed for the current component build.
        /// </summary>
        public static readonly RemoteObjectServiceId ServiceId = new RemoteObjectServiceId("ComponentDebugFileInterface");

        /// <summary>
        /// Request the paths of any debug symbol files associated with the current component.
        /// </summary>
        public const CurrentGenProtocol.MethodId RequestComponentDebugFilePaths = CurrentGenProtocol.MethodId.RequestComponentDebugFilePaths;

        /// <summary>
        /// Response containing a list of file paths to component debug symbol files.
        /// </summary>
        public const CurrentGenProtocol.MethodId ComponentDebugFilePaths = CurrentGenProtocol.MethodId.ComponentDebugFilePaths;
    }
}
