/*
 * Specializes the native VI compile handler for remote targets, which take their code id from the
 * remote compiler and use a Linux line ending for end-of-line constants. Both overrides reach
 * TargetCodeId through casts of the owning compiler, so the handler relies on being built with a
 * RemoteNativeTargetCompiler, as RemoteVICompileHandlerFactory does.
 */
namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    using NationalInstruments.Core;
    using NationalInstruments.Dfir;
    using NationalInstruments.Dfir.Transforms;
    using NationalInstruments.Compiler;
    using NationalInstruments.NativeTarget.Compiler;
    using NationalInstruments.NativeTarget.Serialization;
    using System;

    internal class RemoteVICompileHandler : NativeVICompileHandler
    {
        /// <summary>
        /// Single line-feed character used for end-of-line constants compiled for the target.
        /// </summary>
        private const string LinuxEndOfLineConstantValue = "\n";

        public RemoteVICompileHandler(RemoteNativeTargetCompiler parent, IScheduledActivityManager scheduledActivityManager, IJsonTypeSerialization typeSerializer, PropertyNodeDecompositionManager propertyNodeDecompositionManager, ITemplateRepository templateRepository, NativeMethodCallPreambleDfirTransformManager preambleManager)
            : base((NativeTargetCompiler)parent, scheduledActivityManager, typeSerializer, propertyNodeDecompositionManager, templateRepository, preambleManager)
        {
        }

        protected override CodeId CodeId
        {
            // Compiler is cast to RemoteNativeTargetCompiler and then to TargetCompiler to reach
            // TargetCodeId; a compiler of another type throws InvalidCastException.
            get { return ((TargetCompiler)(RemoteNativeTargetCompiler)Compiler).TargetCodeId; }
        }

        protected override string EndOfLineConstantValueOnTarget
        {
            // Evaluated on every read, so the code id is checked each time rather than cached.
            get { return GetEndOfLineConstantValueForTargetOperatingSystem(); }
        }

        private string GetEndOfLineConstantValueForTargetOperatingSystem()
        {
            // Only the two Linux code ids are accepted; any other code id makes this
            // property throw NotSupportedException.
            CodeId targetCodeId = ((TargetCompiler)(RemoteNativeTargetCompiler)Compiler).TargetCodeId;
            // All remote targets should be Linux only or DesktopRestrictedLinux
            switch (targetCodeId)
            {
                // The real-time and the standard x64 Linux code ids share the same line ending.
                case CodeId.Target_X64_Linux_RealTime:
                case CodeId.Target_X64_Linux:
                    return LinuxEndOfLineConstantValue;
                default:
                    throw new NotSupportedException("Only Linux is supported on remote targets.");
            }
        }
    }
}
