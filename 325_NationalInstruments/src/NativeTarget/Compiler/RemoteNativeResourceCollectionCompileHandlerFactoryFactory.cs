/*
 * Registers an envoy service factory that, for envoys bound by the RemoteExecutionTarget keyword,
 * supplies an ITargetCompileHandlerFactory in the form of a
 * SharedResourceCollectionCompileHandlerFactory.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SharedResourceCollections.SystemDiagram.Compiler;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Envoy service factory that creates <see cref="SharedResourceCollectionCompileHandlerFactory"/> objects bound to {RemoteExecutionTarget}
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
    [BindsToKeyword("RemoteExecutionTarget")]
    public class RemoteNativeResourceCollectionCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            // Builds a new instance on each call, and this class holds no state of its own.
            return new SharedResourceCollectionCompileHandlerFactory();
        }
    }
}
