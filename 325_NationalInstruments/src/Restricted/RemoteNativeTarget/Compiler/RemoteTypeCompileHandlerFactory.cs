/*
 * Creates the compile handler for types on remote targets by reusing NativeTypeCompileHandler with
 * the JSON type serializer shared by the composition host.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Provides a compile handler factory for handling types for remote targets.
    /// </summary>
    internal sealed class RemoteTypeCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        /// <inheritdoc />
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            // The parent is cast directly, so a parent that is not a NativeTargetCompiler throws
            // InvalidCastException here.
            return new NativeTypeCompileHandler((NativeTargetCompiler)parent, scheduledActivityManager, Host.GetSharedExportedValue<IJsonTypeSerialization>());
        }
    }
}
