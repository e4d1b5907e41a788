/*
 * Supplies the compiler service for menu definition envoys. The factory asks Host to create a
 * RuntimeMenuCompilerService. Once MEF reports that the service's imports are satisfied, the
 * service builds its RuntimeMenuMocPlugin and exposes it through the overridden MocPlugin
 * property.
 */
namespace NationalInstruments.VI.Compiler
{
    #region using directives

    using Foundation;
    using NationalInstruments.Compiler;
    using NationalInstruments.Core;
    using NationalInstruments.SourceModel.Envoys;
    using System.ComponentModel.Composition;

    #endregion
    #region class
    /// <summary>
    /// Defines the RuntimeMenu native compiler backend.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(NationalInstruments.Compiler.CompilerService))]
    [BindsToKeyword("NationalInstruments.PanelCommon.SourceModel.MenuDefinition.Moc")]
    [BindOnTargetedAttribute]
    public class RuntimeMenuCompilerServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<RuntimeMenuCompilerService>();
        }
    }
    #endregion
    #region class RuntimeMenuCompilerService
    /// <summary>
    /// An implementation of the ICompiler Service for Runtime Menu MoC
    /// </summary>
    public class RuntimeMenuCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        private RuntimeMenuMocPlugin _mocPlugin;
        protected override MocPlugin MocPlugin
        {
            get
            {
                // Returns null until OnImportsSatisfied has run, so this must not be read before
                // composition completes.
                return _mocPlugin;
            }
        }
        #region IPartImportsSatisfiedNotification Implementation
        /// <summary>
        /// Called when all the imports have been satisifed.
        /// </summary>
        public void OnImportsSatisfied()
        {
            // Passes both the Host and this service into the plugin, so each plugin is tied to the
            // service that created it.
            _mocPlugin = new RuntimeMenuMocPlugin(Host, this);
        }
        #endregion
    }
    #endregion
}
