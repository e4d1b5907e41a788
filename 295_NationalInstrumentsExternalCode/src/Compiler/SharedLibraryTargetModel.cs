/*
 * Registers two compile-handler factories, one bound to remote execution targets and one to
 * in-process native desktop targets. Each service creates a handler factory whose Create accepts
 * only a NativeTargetCompiler parent. Any other DelegatingTargetCompiler causes an
 * ArgumentException. Otherwise a SharedLibraryCompileHandler is built on the cast parent with the
 * given activity manager.
 */
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Compiler;

namespace NationalInstruments.ExternalCode.Compiler
{
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("RemoteExecutionTarget")]
    sealed class RemoteSharedLibraryCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new RemoteSharedLibraryCompileHandlerFactory();
        }
        private class RemoteSharedLibraryCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
        {
            public TargetCompileHandler Create(
                DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
            {
                // Testing the type before casting means a non-native parent fails with a
                // descriptive ArgumentException instead of an InvalidCastException at the cast
                // below.
                if (!(parent is NativeTargetCompiler))
                {
                    throw new System.ArgumentException("Cannot attach SharedLibraryCompileHandler to non-native target-compiler.");
                }
                return new SharedLibraryCompileHandler((NativeTargetCompiler) parent, scheduledActivityManager);
            }
        }
    }

    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("InProcessNativeDesktopTarget", "")]
    sealed class LocalSharedLibraryCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new LocalSharedLibraryCompileHandlerFactory();
        }
        /// <summary>
        /// Create here is identical to the remote factory's; the two differ only in the binding
        /// keywords on their outer classes.
        /// </summary>
        private class LocalSharedLibraryCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
        {
            public TargetCompileHandler Create(
                DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
            {
                if (!(parent is NativeTargetCompiler))
                {
                    throw new System.ArgumentException("Cannot attach SharedLibraryCompileHandler to non-native target-compiler.");
                }
                return new SharedLibraryCompileHandler((NativeTargetCompiler)parent, scheduledActivityManager);
            }
        }
    }
}
