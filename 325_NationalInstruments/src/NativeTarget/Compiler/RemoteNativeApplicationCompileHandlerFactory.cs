/*
 * Plugs the remote native application handler into the envoy service system. The exported
 * factory-factory, bound to the RemoteExecutionTarget keyword, creates a factory service, and that
 * service builds one handler per call for the given parent compiler. Both the owning-component
 * retriever and the debug source provider are built from the associated envoy's parent scope.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.Restricted.RemoteNativeTarget.Compiler;

namespace NationalInstruments.NativeTarget.Compiler
{
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("RemoteExecutionTarget")]
    public class RemoteNativeApplicationCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new RemoteNativeApplicationCompileHandlerFactory();
        }
    }

    internal sealed class RemoteNativeApplicationCompileHandlerFactory : EnvoyService, ITargetCompileHandlerFactory
    {
        #region ITargetCompileHandlerFactory Members

        public TargetCompileHandler Create(DelegatingTargetCompiler parentCompiler, IScheduledActivityManager scheduledActivityManager)
        {
            var owningComponentInformationRetriever = new OwningComponentInformationRetriever(AssociatedEnvoy.ParentScope);
            // The parent compiler must be a RemoteNativeTargetCompiler; any other type throws
            // InvalidCastException.
            return new RemoteNativeApplicationCompileHandler((RemoteNativeTargetCompiler)parentCompiler, scheduledActivityManager, Host, owningComponentInformationRetriever, new DebugSourceProvider(AssociatedEnvoy.ParentScope));
        }
        #endregion
    }
}
