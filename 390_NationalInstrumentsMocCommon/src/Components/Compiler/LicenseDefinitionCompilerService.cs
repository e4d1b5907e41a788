/*
 * Compiler service for a license definition that keeps the component's license-linking message
 * current. When the model loads, it subscribes to the referenced definition and evaluates the
 * license status once. It evaluates again whenever LicenseName or LicenseVersion changes. Its
 * MocPlugin is created only when composition imports are satisfied.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Compiler;
using NationalInstruments.MocCommon.Components.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// A compiler service for the <see cref="LicenseDefinition"/>.
    /// </summary>
    internal class LicenseDefinitionCompilerService : CompilerService, IPartImportsSatisfiedNotification
    {
        /// <summary>
        /// Stays null until OnImportsSatisfied runs.
        /// </summary>
        private MocPlugin _mocPlugin;

        /// <inheritdoc />
        protected override MocPlugin MocPlugin => _mocPlugin;

        /// <inheritdoc />
        protected override void OnModelLoaded(Envoy associatedEnvoy)
        {
            base.OnModelLoaded(associatedEnvoy);
            // Registering as observer is what routes the definition's property changes to
            // ModelPropertyChanged.
            associatedEnvoy.ReferenceDefinition.AddObserver(this);
            ReevaluateComponentLicenseLinkingMessage();
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Changes to any other property only get the base handling.
            if (propertyName == nameof(LicenseDefinition.LicenseName) || propertyName == nameof(LicenseDefinition.LicenseVersion))
            {
                ReevaluateComponentLicenseLinkingMessage();
            }
        }

        /// <inheritdoc />
        public void OnImportsSatisfied()
        {
            _mocPlugin = new LicenseDefinitionMocPlugin(Host, this);
        }

        private void ReevaluateComponentLicenseLinkingMessage()
        {
            // With no referenced definition the status falls back to Allow. A definition of
            // another type makes the cast throw.
            var licenseStatus = ((LicenseDefinition?)AssociatedEnvoy.ReferenceDefinition)?.CheckLicenseStatus() ?? NationalInstruments.Licensing.LicenseStatus.Allow;
            Host.GetSharedExportedValue<ComponentLicenseLinkingMessageHandler>().ReevaluateLicenseStatusLinkingMessage(this, licenseStatus);
        }
    }
}
