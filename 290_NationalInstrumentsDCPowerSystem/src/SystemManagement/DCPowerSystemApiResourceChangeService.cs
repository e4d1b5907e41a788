using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.DCPower.SystemDesign.SystemModel;
using System;
using System.Linq;
using System.ComponentModel.Composition;

namespace NationalInstruments.DCPower.SystemDesign.SystemManagement
{
    /// <summary>
    /// Implements the IResourceChangeService interface to interact with system API in the Discovery UI.
    /// </summary>
    public class DCPowerSystemApiResourceChangeService : SystemApiResourceChangeService
    {
        #region Attribute Tags

        /// <summary>
        /// Each tag pairs a device-configuration attribute ID with its wire type, and each type
        /// must match the symbol it maps to. Debug-session support is a Boolean.
        /// </summary>
        internal static readonly AttributeTag IsDebugSessionSupportedTag = new AttributeTag(0x10001000, PropertyType.Bool);
        /// <summary>
        /// This attribute is carried as UInt32 and maps to an enum symbol, so both directions
        /// convert through UInt32.
        /// </summary>
        internal static readonly AttributeTag DebugSessionConfigurationTag = new AttributeTag(0x10002000, PropertyType.UnsignedInt);
        /// <summary>
        /// This Boolean maps to DCPowerSymbols.DebugSessionServerIsOutOfProcess.
        /// </summary>
        internal static readonly AttributeTag DebugSessionServerIsOutOfProcessTag = new AttributeTag(0x10003000, PropertyType.Bool);
        #endregion

        /// <summary>
        /// Updates a Symbol value based on the value in the bag. Overriding this method requires
        /// overriding the ApplyChangeToBag as well since they are meant to be exatc opposites.
        /// </summary>
        /// <param name="backEnd">ISystemApiBackEnd that contains the platform-specific code</param>
        /// <param name="content">Represents the device requesting the update</param>
        /// <param name="bag">Container that holds attributes specific to a device (hardware and driver)</param>
        /// <param name="context">Callback for querying/modifying the system model</param>
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            // Each tag is read into its symbol. Any tag, symbol or converter added here needs a
            // matching line in ApplyChangeToBag.
            context.UpdateSymbolFromBag(bag, IsDebugSessionSupportedTag, DCPowerSymbols.IsDebugSessionSupported, content);
            // The UInt32 bag value is cast straight to the enum. A number with no named member is
            // still stored as that raw value.
            context.UpdateSymbolFromBag(bag, DebugSessionConfigurationTag, DCPowerSymbols.DebugSessionConfiguration, content, ConvertLedSystemApiEnumToSymbolEnum);
            context.UpdateSymbolFromBag(bag, DebugSessionServerIsOutOfProcessTag, DCPowerSymbols.DebugSessionServerIsOutOfProcess, content);

        }

        /// <summary>
        /// Updates the bag from the change descriptor entries. Overriding this method requires
        /// overriding the UpdateContentFromBag as well since they are meant to be exatc opposites.
        /// </summary>
        /// <param name="backEnd">ISystemApiBackEnd that contains the platform-specific code</param>
        /// <param name="changeDescriptor">The change descriptor with changes to save.</param>
        /// <param name="bag">Bag to update</param>
        /// <param name="context">Callback for updating the bag</param>
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
            // In VerifyMatch mode every tracked value is written to the bag, even when it is
            // unchanged, so the whole configuration gets compared. The other modes pass false
            // here.
            Boolean forceSet = (changeDescriptor.Mode == ResourceChangeMode.VerifyMatch);

            bag.UpdateBagFromChangeDescriptor(IsDebugSessionSupportedTag, DCPowerSymbols.IsDebugSessionSupported, changeDescriptor, x => x, forceSet);
            // Only this property needs a converter, because the bag stores it as UInt32 rather
            // than as the enum.
            bag.UpdateBagFromChangeDescriptor(DebugSessionConfigurationTag, DCPowerSymbols.DebugSessionConfiguration, changeDescriptor, x => ConvertLedSymbolEnumToSystemApiEnum(x), forceSet);
            bag.UpdateBagFromChangeDescriptor(DebugSessionServerIsOutOfProcessTag, DCPowerSymbols.DebugSessionServerIsOutOfProcess, changeDescriptor, x => x, forceSet);
        }

        /// <summary>
        /// Override to indicate what change modes are supported by deployment
        /// </summary>
        /// <param name="mode">Mode to check</param>
        /// <returns>True if supported, false otherwise</returns>
        protected override Boolean SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Deployment accepts only Reserve and VerifyMatch. Every other mode reports as
            // unsupported.
            return mode == ResourceChangeMode.Reserve || mode == ResourceChangeMode.VerifyMatch;
        }

        /// <summary>
        /// Helper method to convert a SysProperty that is actually an enum into a symbol.
        /// </summary>
        /// <param name="state">The SysProperty with the enum value.</param>
        /// <returns>The new enum value.</returns>
        private static global::NationalInstruments.DCPower.SystemDesign.SystemModel.DebugSessionConfigurationState ConvertLedSystemApiEnumToSymbolEnum(SysProperty state)
        {
            // The cast goes through UInt32 first, because SysProperty.Value must be unboxed as its
            // stored type before it can become the enum.
            return (global::NationalInstruments.DCPower.SystemDesign.SystemModel.DebugSessionConfigurationState)(UInt32)state.Value;
        }

        /// <summary>
        /// Helper method to convert a symbol that is actually an enum into a SysProperty.
        /// </summary>
        /// <param name="state">The symbol with the enum value.</param>
        /// <returns>The new enum value.</returns>
        private static UInt32 ConvertLedSymbolEnumToSystemApiEnum(global::NationalInstruments.DCPower.SystemDesign.SystemModel.DebugSessionConfigurationState state)
        {
            // This is the inverse of ConvertLedSystemApiEnumToSymbolEnum, and the two casts must
            // use the same underlying integer type.
            return (UInt32)state;
        }
    }
}
