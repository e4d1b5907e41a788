/*
 * Keeps three debug-session settings of a power-supply resource in step between its system-model
 * content and the system API property bag. UpdateContentFromBag reads the bag into content
 * symbols, and ApplyChangeToBag writes changes from a change descriptor back into the bag. Both
 * directions use the same three tag and symbol pairs, so a pair changed in one method must be
 * changed in the other. Deployment is allowed only in the Complete and NotAdded change modes.
 */
using NationalInstruments.ZalvaRen.SystemDesigner.SystemModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using System;

namespace NationalInstruments.ZalvaRen.SystemDesigner
{
    public class DcPowerSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, SourceModel.ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext helper)
        {
            helper.UpdateSymbolFromBag(bag, DcPowerSystemApiResourceChangeService.IsDebugSessionSupportedTag, ZalvaRenSymbols.IsDebugSessionSupported, content);
            // Unlike the two boolean settings, the configuration state goes through a converter
            // that unboxes the bag value and maps it onto the enum.
            helper.UpdateSymbolFromBag<DebugSessionConfigurationState>(bag, DcPowerSystemApiResourceChangeService.DebugSessionConfigurationTag, ZalvaRenSymbols.DebugSessionConfiguration, content, new Func<SysProperty, DebugSessionConfigurationState>(DcPowerSystemApiResourceChangeService.ConvertLedSysApiEnumToSymbolEnum));
            helper.UpdateSymbolFromBag(bag, DcPowerSystemApiResourceChangeService.DebugSessionServerIsOutOfProcessTag, ZalvaRenSymbols.DebugSessionServerIsOutOfProcess, content);
        }

        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, NationalInstruments.SystemApi.PropertyBag bag, IResourceChangeContext helper)
        {
            bag.UpdateBagFromChangeDescriptor<bool>(DcPowerSystemApiResourceChangeService.IsDebugSessionSupportedTag, ZalvaRenSymbols.IsDebugSessionSupported, changeDescriptor, new Func<bool, SysProperty>(x => (SysProperty)x));
            // The enum is first turned into a uint by the reverse converter, so the bag holds the
            // same kind of value that ConvertLedSysApiEnumToSymbolEnum unboxes when reading.
            bag.UpdateBagFromChangeDescriptor<DebugSessionConfigurationState>(DcPowerSystemApiResourceChangeService.DebugSessionConfigurationTag, ZalvaRenSymbols.DebugSessionConfiguration, changeDescriptor, new Func<DebugSessionConfigurationState, SysProperty>(x => (SysProperty)DcPowerSystemApiResourceChangeService.ConvertLedSymbolEnumToSysApiEnum(x)));
            bag.UpdateBagFromChangeDescriptor<bool>(DcPowerSystemApiResourceChangeService.DebugSessionServerIsOutOfProcessTag, ZalvaRenSymbols.DebugSessionServerIsOutOfProcess, changeDescriptor, new Func<bool, SysProperty>(x => (SysProperty)x));
        }

        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Every other change mode returns false.
            return mode == ResourceChangeMode.Complete || mode == ResourceChangeMode.NotAdded;
        }

        private static DebugSessionConfigurationState ConvertLedSysApiEnumToSymbolEnum(SysProperty state)
        {
            // state.Value must hold a boxed uint, because unboxing to any other type throws
            // InvalidCastException; the int step then casts to the enum, which keeps the number
            // unchanged.
            return (DebugSessionConfigurationState)(int)(uint)state.Value;
        }

        private static uint ConvertLedSymbolEnumToSysApiEnum(DebugSessionConfigurationState state)
        {
            // This is the reverse of the converter above, so a round trip keeps the enum's number.
            return (uint)state;
        }

        /// <summary>
        /// These tags are shared by reading and writing, and each number has to match the attribute
        /// the back end uses.
        /// </summary>
        private static readonly AttributeTag IsDebugSessionSupportedTag = new AttributeTag(268439552);
        private static readonly AttributeTag DebugSessionConfigurationTag = new AttributeTag(268443648);
        private static readonly AttributeTag DebugSessionServerIsOutOfProcessTag = new AttributeTag(268447744);
    }
}
