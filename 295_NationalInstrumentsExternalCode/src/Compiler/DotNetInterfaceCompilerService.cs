/*
 * Registers the compiler service used for the DotNetInterface.Moc keyword. The factory obtains the
 * service from the composition host, and once the host reports that the service's imports are
 * satisfied, the service builds the DotNetInterfaceMocPlugin that its MocPlugin property returns
 * from then on.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;

namespace NationalInstruments.ExternalCode.Compiler
{
    /// <summary>
    /// Export of the DotNetInterfaceCompilerService. Needed to bind to the DotNetInterface.Moc entry in the CLD.
    /// </summary>
    [PartMetadata("ExportIdentifier", "{E297834F-474D-4E22-B77D-1E3F30117968}")]
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindOnTargeted]
    [BindsToKeyword("DotNetInterface.Moc", "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
    [Foundation.Preserve(AllMembers = true)]
	internal class DotNetInterfaceCompilerServiceInitialization : CompilerServiceFactory
	{
        /// <inheritdoc/>
        protected override CompilerService CreateCompilerService()
        {
            return this.Host.CreateInstance<DotNetInterfaceCompilerService>();
        }
	}

    /// <summary>
    /// Compiler service for the DotNetInterface moc
    /// </summary>
	internal class DotNetInterfaceCompilerService : CompilerService, IPartImportsSatisfiedNotification
	{
        /// <summary>
        /// This field stays null until OnImportsSatisfied has run, so MocPlugin returns null if it
        /// is read before then.
        /// </summary>
        private MocPlugin _mocPlugin;
        
        /// <see cref="IPartImportsSatisfiedNotification.OnImportsSatisfied" />
        public void OnImportsSatisfied()
        {
			// The plugin gets this service's host and the service itself, so the plugin and the
			// compiler service share one composition host.
			_mocPlugin = new DotNetInterfaceMocPlugin(this.Host, this);
        }
        
        /// <inheritdoc />
        protected override MocPlugin MocPlugin
        {
            get { return _mocPlugin; }
        }
        
        /// <inheritdoc />
        protected override bool IsDependencyInitializationDeferralEnabled => false;
    }
}
