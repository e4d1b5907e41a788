using System.Runtime.InteropServices;
using System.Threading.Tasks;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.Restricted.NativeTarget.Runtime;

namespace NationalInstruments.NativeTarget
{
    /// <summary>
    /// Called by the native runtime when a component reference is closed.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void ComponentReferenceClosedCallback(
        [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] string componentName,
        uint componentReference);

    /// <summary>
    /// Called by the native runtime when a component reference is opened.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate void ComponentReferenceOpenedCallback(
        [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] string componentName,
        uint componentReference);

    /// <summary>
    /// Called by the native runtime to deploy a component from its source.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate RuntimeErrorCode DeployComponentFromSourceCallback(
        [MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef = typeof(Utf8Marshaler))] string componentName);

    /// <summary>
    /// Called by the native runtime to find out whether an executable lives in a by-reference component.
    /// </summary>
    [UnmanagedFunctionPointer(CallingConvention.Cdecl)]
    internal delegate bool IsInByReferenceComponentCallback(MarshallableExecutableRuntimeId nativeExecutableId);

    /// <summary>
    /// Deploys a VI from source so that a VI reference to it can be opened.
    /// </summary>
    public delegate Task<(RuntimeErrorCode errorCode, VIReference viReference)> DeployFromSourceForOpenVIReferenceAsync(
        string viName,
        string componentName,
        string callingVIName,
        string callingVIOwningComponentName,
        bool restrictToVISourceMoc);
}
