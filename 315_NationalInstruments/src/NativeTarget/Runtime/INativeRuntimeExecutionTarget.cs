using NationalInstruments.ExecutionFramework;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using System.Threading.Tasks;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// An interface for an execution target that represents a native execution target.
    /// </summary>
    public interface INativeRuntimeExecutionTarget : IRuntimeExecutionTarget, IProvideTargetTypeSerializer, IProvideApplicationReference
    {
        /// <summary>
        /// The inner native LabVIEW context associated with this execution target.
        /// </summary>
        NativeLVContext LVContext { get; }

        /// <summary>
        /// The native marshaler used by this execution target.
        /// </summary>
        Marshaling.NativeMarshal Marshaler { get; }

        /// <summary>
        /// Synchronously creates (if not already available) the NativeTopLevelPanelExecutable corresponding to the provided <paramref name="marshallableExecutableId"/>.
        /// </summary>
        /// <param name="marshallableExecutableId">The ID of the executable to retrieve or create.</param>
        /// <returns>NativeTopLevelPanelExecutable that corresponds to the supplied ID, otherwise <langword>null</langword>.</returns>
        /// <remarks>The marshallableExecutableId overload is used by managed code to provide an executable id from managed code.
        /// This overload will not create a NativeExecutable, but will return a value if one has already been created.</remarks>
        NativeTopLevelPanelExecutable TryGetOrCreateNativeExecutableSynchronous(MarshallableExecutableRuntimeId marshallableExecutableId);

        /// <summary>
        /// Synchronously creates (if not already available) the NativeTopLevelPanelExecutable corresponding to the provided <paramref name="nativeExecutableId"/>.
        /// </summary>
        /// <param name="nativeExecutableId">The ID of the executable to retrieve or create.</param>
        /// <returns>NativeTopLevelPanelExecutable that corresponds to the supplied ID, otherwise <langword>null</langword>.</returns>
        /// <remarks>The nativeExecutableId overload is used by native code to provide an executable id from native code.
        /// This overload will create a NativeExecutable if there is not one there.  An exception will be thrown
        /// if the passed in Id is not found in the native code.  This ensures we do not accidentally
        /// create a new NativeExecutable and leave it dangling.</remarks>
        NativeTopLevelPanelExecutable TryGetOrCreateNativeExecutableSynchronous(NativeExecutableRuntimeId nativeExecutableId);

        /// <summary>
        /// Synchronously creates (if not already available) the NativeTopLevelPanelExecutable corresponding to the provided <paramref name="nativeExecutableId"/>.
        /// </summary>
        /// <param name="nativeExecutableId">The ID of the executable to retrieve or create.</param>
        /// <returns>NativeTopLevelPanelExecutable that corresponds to the supplied ID, otherwise throws an exception.</returns>
        /// <remarks>This method will create a NativeExecutable if there is not one there.  An exception will be thrown
        /// if the passed in Id is not found in the native code.  This ensures we do not accidentally
        /// create a new NativeExecutable and leave it dangling.</remarks>
        NativeTopLevelPanelExecutable GetOrCreateNativeExecutableSynchronous(NativeExecutableRuntimeId nativeExecutableId);

        /// <summary>
        /// Asynchronously creates (if not already available) the NativeTopLevelPanelExecutable corresponding to the provided <paramref name="nativeExecutableId"/>.
        /// </summary>
        /// <param name="nativeExecutableId">The ID of the executable to retrieve or create.</param>
        /// <returns>An asynchronous NativeTopLevelPanelExecutable that corresponds to the supplied ID, otherwise throws an exception.</returns>
        /// <remarks>This method will create a NativeExecutable if there is not one there. An exception will be thrown
        /// if the passed in Id is not found in the native code. This ensures we do not
        /// accidentally create a new NativeExecutable and leave it dangling.</remarks>
        Task<NativeTopLevelPanelExecutable> GetOrCreateNativeExecutableAsync(NativeExecutableRuntimeId nativeExecutableId);
    }
}
