using System;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// An envoy service factory used to create a shared library compile handler.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("InProcessNativeDesktopTarget")]
    public sealed class SharedLibraryCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        /// <summary>
        /// Bound to the in-process native desktop target keyword, so the handler factory exists
        /// only for that target.
        /// </summary>
        protected override EnvoyService CreateService()
        {
            return new SharedLibraryCompileHandlerFactory();
        }
    }

    /// <summary>
    /// An envoy service used to create a target compile handler for the shared library target.
    /// </summary>
    internal sealed class SharedLibraryCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        /// <summary>
        /// Creates a SharedLibraryCompileHandler object.
        /// </summary>
        /// <param name="parent">The parent target compiler. This is expected to be a <see cref="NativeTargetCompiler"/>.</param>
        /// <param name="scheduledActivityManager">The scheduled activity manager used for this compile run.</param>
        /// <returns>A SharedLibraryCompileHandler object.</returns>
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            // The cast result is checked just below, so a null is never passed on to the handler.
            NativeTargetCompiler nativeCompiler = parent as NativeTargetCompiler;
            // Only the native target compiler can host this handler. Any other parent, including
            // null, is rejected here instead of failing later with a null compiler.
            if (!(parent is NativeTargetCompiler))
            {
                throw new ArgumentException(
                    string.Format("Cannot attach {0} to non-native target-compiler.",
                                  "SharedLibraryCompileHandler"));
            }
            return new SharedLibraryCompileHandler(nativeCompiler, scheduledActivityManager);
        }
    }
}
