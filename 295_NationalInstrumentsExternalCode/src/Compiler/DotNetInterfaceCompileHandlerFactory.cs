/*
 * Provides the .NET interface compile handler to target compilers through envoy services. The
 * exported service factory, bound to the in-process native desktop target keyword, creates a
 * handler factory, and that factory attaches a new DotNetInterfaceCompileHandler to each parent
 * compiler it is given.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// Factory for creating a DotNetInterfaceCompileHandler object.
    /// Required because ExternalLibraryCompileHandler class does not implement ITargetCompileHandlerFactory.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("InProcessNativeDesktopTarget", "")]
    public sealed class DotNetInterfaceCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        /// <see cref="EnvoyServiceFactory.CreateService"/>
        protected override EnvoyService CreateService()
        {
            return new DotNetInterfaceCompileHandlerFactory();
        }
    }

    internal sealed class DotNetInterfaceCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        public TargetCompileHandler Create(DelegatingTargetCompiler parent, IScheduledActivityManager scheduledActivityManager)
        {
            var nativeParent = parent as NativeTargetCompiler;
            // Only a NativeTargetCompiler can host the handler; any other parent, or null, ends in
            // an ArgumentException instead of a handler.
            if (nativeParent == null)
                throw new ArgumentException("Cannot attach DotNetInterfaceCompileHandler to non-native target-compiler.");
            return new DotNetInterfaceCompileHandler(nativeParent, scheduledActivityManager);
        }
    }
}
