/*
 * Supplies the compiler service for source-model definitions of type "ExternalFile". The exported
 * factory builds an ExternalFileCompilerService with its composition host. That service creates
 * its ExternalFileMocPlugin when it attaches to an envoy.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using System.ComponentModel.Composition;
using UsedImplicitlyAttribute = NationalInstruments.Restricted.UsedImplicitlyAttribute;

namespace NationalInstruments.Compiler
{
    internal sealed class ExternalFileCompilerService : CompilerService
    {
        /// <summary>
        /// Stays null until OnAttachedCore runs, so MocPlugin returns null before the service is
        /// attached.
        /// </summary>
        private ExternalFileMocPlugin _mocPlugin;

        /// <inheritdoc/>
        protected override MocPlugin MocPlugin => _mocPlugin;

        internal ExternalFileCompilerService(ICompositionHost host)
        {
            Host = host;
        }

        protected override void OnAttachedCore(Envoy associatedEnvoy)
        {
            // The plugin is created before the base attach runs, so MocPlugin is already set while
            // base.OnAttachedCore executes.
            _mocPlugin = new ExternalFileMocPlugin(Host, this);
            base.OnAttachedCore(associatedEnvoy);
        }
    }

    [UsedImplicitly]
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToModelDefinitionType("ExternalFile", SourceModel.PlatformFrameworkNamespace.NamespaceName)]
    internal sealed class ExternalFileCompilerServiceFactory : CompilerServiceFactory
    {
        protected override CompilerService CreateCompilerService()
        {
            return new ExternalFileCompilerService(Host);
        }
    }
}
