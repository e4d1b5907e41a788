/*
 * Supplies envoy services that link ordinary VIs to their protected form and set up protected VI
 * envoys. One factory gives VirtualInstrument envoys a file service that names the protected
 * definition type. The other factory creates an initializer for ProtectedVirtualInstrument envoys.
 * That initializer maps them back to the VirtualInstrument model keyword and limits their
 * permissions.
 */
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.ComponentModel;

namespace NationalInstruments.Restricted.LabVIEW.VI.Design
{
    /// <summary>
    /// Envoy service factory for the protected vi initializer.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IInitializeEnvoy))]
    [ProvidedInterface(typeof(IProtectedDocument))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.ProtectedVirtualInstrument")]
    public class ProtectedVIInitializerFactory : EnvoyServiceFactory
    {
        /// <inheritdoc/>
        protected override EnvoyService CreateService()
        {
            return new ProtectedVIInitializer();
        }
    }

    /// <summary>
    /// Envoy service factory for the <see cref="IProtectedFileService"/> for VIs.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IProtectedFileService))]
    [BindsToModelDefinitionType("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    internal class ProtectedVIDocumentServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            // Each call returns a fresh file service, which holds no state beyond the constant
            // keyword.
            return new ProtectedVIFileService();
        }

        private class ProtectedVIFileService : EnvoyService, IProtectedFileService
        {
            /// <summary>
            /// This keyword string matches the type bound by ProtectedVIInitializerFactory, which
            /// is how the ordinary and protected halves are paired.
            /// </summary>
            public BindingKeyword ProtectedModelDefinitionType => (BindingKeyword)"NationalInstruments.LabVIEW.VI.Modeling.ProtectedVirtualInstrument";
        }
    }

    /// <summary>
    /// Permissions keep the full standard set only when Complete readiness is allowed and the code
    /// is not running under test; otherwise Modify is removed, so the envoy is not modifiable.
    /// </summary>
    internal class ProtectedVIInitializer : EnvoyService, IInitializeEnvoy, IProtectedDocument
    {

        /// <inheritdoc/>
        public void FinalizeInitialization(Envoy envoy, bool newDefinition)
        {
        }

        /// <inheritdoc/>
        public void InitializeProject()
        {
            // A protected VI needs nothing set up for its project.
        }

        /// <inheritdoc/>
        public BindingKeyword InitializeItem(Envoy envoy, IList<BindingKeyword> addKeywords,
            IList<BindingKeyword> removeKeywords, bool newDefinition)
        {
            // the model keyword is bound to the document with the existing definition type binding mechanism
            return VirtualInstrument.ModelDefinitionTypeKeyword;
        }

        /// <inheritdoc/>
        public EnvoyPermissions Permissions => CodeReadinessSupport.AllowReadiness(CodeReadiness.Complete)
                && !GlobalTestingState.IsInTestCode
            ? SupportedPermissions
            : SupportedPermissions.Except(EnvoyPermissions.Modify);

        /// <inheritdoc/>
        public EnvoyPermissions SupportedPermissions => EnvoyPermissions.Standard;

        #region INotifyPropertyChanged Members

        /// <inheritdoc/>
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raising is skipped when nobody subscribes; otherwise it is posted to the host's
        /// dispatcher if needed, and the null-conditional check covers handlers removed before the
        /// posted call runs.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                Host.BeginInvokeIfNecessary(
                    () => PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName)),
                    "OnPropertyChanged");
        }

        #endregion

    }
}
