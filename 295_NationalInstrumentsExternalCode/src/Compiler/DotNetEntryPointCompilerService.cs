/*
 * A factory exported through MEF, and bound to the DotNetEntryPoint.Moc keyword of the native
 * back-end compiler, asks the host to create the compiler service. Once its imports are satisfied,
 * the service builds its MOC plugin and gives it to the base class through the MocPlugin property.
 * Registering and unregistering for transaction state changes do nothing here.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ExternalCode.Compiler
{
    [ExportEnvoyServiceFactory(typeof(CompilerService))]
    [BindsToKeyword("DotNetEntryPoint.Moc", "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
    [PartMetadata("ExportIdentifier", "{EB0A8669-9C64-41D3-AC08-BA934EA20504}")]
    [BindOnTargeted]
    internal class DotNetEntryPointCompilerServiceInitialization : CompilerServiceFactory
    {
        protected override CompilerService CreateCompilerService()
        {
            // The host creates the instance, and the service only has a plugin after
            // OnImportsSatisfied runs on it.
            return Host.CreateInstance<DotNetEntryPointCompilerService>();
        }
    }

    internal class DotNetEntryPointCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        #region Fields and Properties
        /// <summary>
        /// Stays null until OnImportsSatisfied runs, so reading MocPlugin before then returns null.
        /// </summary>
        private MocPlugin _mocPlugin;
        #endregion

        #region Interface IPartImportsSatisfiedNotification methods
        public void OnImportsSatisfied()
        {
            // The plugin gets both the host and this service.
            _mocPlugin = new DotNetEntryPointMocPlugin(Host, this);
        }

        /// <summary>
        /// Gets the MOC plugin.
        /// </summary>
        protected override MocPlugin MocPlugin => _mocPlugin;

        /// <summary>
        /// Register for transaction state changed events
        /// </summary>
        protected override void RegisterForTransactionStateChanged()
        {
        }

        /// <summary>
        /// Unregister for transaction state changed events
        /// </summary>
        protected override void UnregisterForTransactionStateChanged()
        {
        }
        #endregion
    }
}
