/*
 * Exports a service factory, bound to the VIAEnvironment keyword, that supplies the target compile
 * handler factory.
 */
using NationalInstruments;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Components.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VireoTarget.Compiler
{
  [ExportEnvoyServiceFactory(typeof(ITargetCompileHandlerFactory))]
  [BindsToKeyword("VIAEnvironment")]
  public class VireoSourceLibraryCompileHandlerFactoryFactory : EnvoyServiceFactory
  {
    protected override EnvoyService CreateService()
    {
      // The service is a SourceLibraryCompileHandlerFactory created through the host.
      return Host.CreateInstance<SourceLibraryCompileHandlerFactory>();
    }
  }
}
