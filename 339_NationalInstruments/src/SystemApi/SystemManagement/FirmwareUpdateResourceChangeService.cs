/*
 * Mirrors the backend's firmware status onto discovered content. A warning or error status is
 * stored under the FirmwareStatus symbol; otherwise any stored status is cleared, so content
 * carries a status only while there is a problem. Deployment changes are not supported.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// Resource change service for firmware update
    /// </summary>
    public class FirmwareUpdateResourceChangeService : ResourceChangeService<ISystemApiBackEnd>
    {
        /// <inheritdoc />
        public override void UpdateContentFromResource(ISystemApiBackEnd backEnd, ISystemModelContent content, IDiscoveryResource resource, IDiscoveryModificationContext context)
        {
            // A null status or one that is neither a warning nor an error falls through to
            // clearing.
            var firmwareStatus = backEnd.GetFirmwareStatusResultForResource(resource);
            if (firmwareStatus != null && (firmwareStatus.State.IsWarningState() || firmwareStatus.State.IsErrorState()))
            {
                context.SetValue(content, DiscoverySymbols.FirmwareStatus, firmwareStatus);
                return;
            }

            // Clearing happens only when a value is set, so content without a status is left
            // untouched.
            if (content.IsValueSet(DiscoverySymbols.FirmwareStatus))
            {
                context.ClearValue(content, DiscoverySymbols.FirmwareStatus);
            }
        }

        #region ResourceChangeService Implementation
        /// <inheritdoc />
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Returning false for every mode keeps deployment from routing changes to
            // ApplyChangeToResourceCore.
            return false;
        }

        /// <inheritdoc />
        protected override void ApplyChangeToResourceCore(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, IDiscoveryResource resource, IResourceChangeContext context)
        {
            // Never called: no change mode is supported for deployment.
        }
        #endregion
    }
}
