/*
 * Exports an envoy service factory for ITypeNotification that binds only to envoys accepted by
 * IsTrueTargetScopingEnvoy, and gives each binding a new TypeDefinitionNotificationService.
 */
using System.ComponentModel.Composition;
using Foundation;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Restricted.MocCommon.SourceModel
{
    /// <summary>
    /// Factory to create <see cref="TypeDefinitionNotificationService"/>.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory(typeof(ITypeNotification))]
    public class TypeDefinitionNotificationServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override bool VerifyBinding(Envoy envoy)
        {
            // A false result here keeps this factory from attaching its service to the envoy.
            return TargetScopeServiceHelpers.IsTrueTargetScopingEnvoy(envoy);
        }

        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new TypeDefinitionNotificationService();
        }
    }
}
