/*
 * Feeds back-end discovery data for serial devices into the system model. On each update, only the
 * supported self-test modes are copied from the property bag. No deployment change mode is
 * reported as supported, and applying a change writes nothing to the bag.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemDesign.SystemManagement
{
    /// <summary>
    /// Backend capabilities resource change service for all serial devices.
    /// </summary>
    internal class SerialDeviceResourceChangeService : SystemApiResourceChangeService
    {
        /// <inheritdoc/>
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            // The lambda casts the bag value to int before it is stored in the
            // SupportedSelfTestModes discovery symbol on the content.
            context.UpdateSymbolFromBag(bag, AttributeTag.SupportSelfTestModes, NationalInstruments.SystemManagement.DiscoverySymbols.SupportedSelfTestModes, content, x => (int)x);
        }

        /// <inheritdoc />
        protected override bool SupportsChangeModeForDeployment(NationalInstruments.SystemManagement.ResourceChangeMode mode) => false;

        /// <inheritdoc/>
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
            // Nothing needed to change here
        }
    }
}
