using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Scope.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Scope.SystemDesign.SystemModel
{
    static class CatalogItemBuilderExtensions
    {
        /// <summary>
        /// Writes the reset, self-test and self-calibration capabilities onto a module root.
        /// Self-test is always SelfTestAndReset and self-calibration is always true; only the reset
        /// mode varies.
        /// </summary>
        public static void AddDiagnosticSupport(this ICatalogItemBuilder builder,
            IProcess root, bool supportsReset = true)
        {
            // The enum is stored as an int, so a module that cannot reset gets None rather than no
            // value at all.
            int modes = supportsReset ? (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware : (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.None;
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, modes);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, true);
        }

        /// <summary>
        /// Builds the necessary property/processes/connectors for a scope PXI module.
        /// </summary>
        /// <param name="catalogItemName">
        /// You should catalog item name constant for this value. It must NOT change once this specific
        /// hardware option is released.
        /// </param>
        public static IProcess BuildScopePxiModule(this ICatalogItemBuilder builder, KindName formFactorKind, string catalogItemName)
        {
            // Older-slot modules go through BuildPxi1Module and express modules through
            // BuildPxieModule. Picking the wrong one gives the module the wrong slot connector.
            return builder.BuildPxi1Module(formFactorKind, LocalizedStrings.PXI_Oscilloscope, catalogItemName);
        }

        /// <summary>
        /// Builds the necessary property/processes/connectors for a scope PXI express module.
        /// </summary>
        /// <param name="catalogItemName">
        /// You should catalog item name constant for this value. It must NOT change once this specific
        /// hardware option is released.
        /// </param>
        public static IProcess BuildScopePxieModule(this ICatalogItemBuilder builder, KindName formFactorKind, string catalogItemName)
        {
            return builder.BuildPxieModule(formFactorKind, LocalizedStrings.PXI_Oscilloscope, catalogItemName);
        }

        /// <summary>
        /// Builds the necessary property/processes/connectors for a scope desktop module.
        /// </summary>
        /// <param name="catalogItemName">
        /// You should catalog item name constant for this value. It must NOT change once this specific
        /// hardware option is released.
        /// </param>
        public static IProcess BuildScopeDesktopModule(this ICatalogItemBuilder builder, KindName formFactorKind, string catalogItemName)
        {
            // The desktop root is built by hand with a fixed device number of 1, and then gets a
            // desktop slot connector instead of a chassis one.
            IModuleHighLevelHelper helper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            IProcess root = helper.CreateRoot(formFactorKind, LocalizedStrings.Oscilloscope_Device,
                catalogItemName, null, 1);

            helper.AddModuleConnector(root, new DesktopSlotConnectorInfo());
            return root;
        }

        /// <summary>
        /// Builds the necessary property/processes/connectors for a scope USB module.
        /// </summary>
        /// <param name="catalogItemName">
        /// Hardware based identifier that is unique for each usb device option that is being supported.
        /// Would look something like Model-Lot-Revision of the device.
        /// You should make constants for these values. They must NOT change once this specific
        /// hardware option is released.
        /// </param>
        public static IProcess BuildScopeUsbDevice(this ICatalogItemBuilder builder, KindName formFactorKind, string catalogItemName)
        {
            // USB devices use the generic device label rather than the PXI oscilloscope label.
            return builder.BuildUsbDevice(formFactorKind, LocalizedStrings.Oscilloscope_Device,
                catalogItemName);
        }
    }
}
