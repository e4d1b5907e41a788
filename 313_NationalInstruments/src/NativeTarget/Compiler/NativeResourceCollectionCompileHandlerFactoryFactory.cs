/*
 * Exports an envoy service factory bound to the InProcessNativeDesktopTarget keyword, whose
 * service is a SharedResourceCollectionCompileHandlerFactory offered as an
 * ITargetCompileHandlerFactory.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SharedResourceCollections.SystemDiagram.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.Compiler
{
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("InProcessNativeDesktopTarget", "")]
    public class NativeResourceCollectionCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            // A fresh factory is returned on every call; this class keeps no state of its own.
            return new SharedResourceCollectionCompileHandlerFactory();
        }
    }
}
