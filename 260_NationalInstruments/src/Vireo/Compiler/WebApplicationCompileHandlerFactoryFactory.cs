/*
 * Exports, through its attributes, an envoy service factory for ITargetCompileHandlerFactory that
 * is bound to the VIAEnvironment keyword. Each CreateService call returns a new
 * WebApplicationCompileHandlerFactory, which in turn creates the web application compile handlers.
 */
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Vireo.Compiler
{
    /// <summary>
    /// Factory for creating <see cref="WebApplicationCompileHandlerFactory"/>
    /// </summary>
    [ExportEnvoyServiceFactory(typeof (ITargetCompileHandlerFactory))]
    [BindsToKeyword("VIAEnvironment")]
    public class WebApplicationCompileHandlerFactoryFactory : EnvoyServiceFactory
    {
        /// <see cref="EnvoyServiceFactory.CreateService"/> (ITargetCompileHandlerFactory)
        protected override EnvoyService CreateService()
        {
            return new WebApplicationCompileHandlerFactory();
        }
    }
}
