/*
 * Extension methods on ICatalogItemBuilder that create the root IProcess for a DMM catalog item as
 * a PXI, PXIe, desktop-slot or USB module. Each catalog item's Build method calls one of these
 * builders first. It then passes the returned root to AddDiagnosticSupport and SetValue, so the
 * root must exist before any value is set on it.
 */
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using SupportedDeviceResetModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes;
using SupportedDeviceSelfTestModes = NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes;
using static NationalInstruments.Dmm.SystemDesign.Resources.LocalizedStrings;

namespace NationalInstruments.Dmm.SystemDesign.SystemModel
{
    internal static class CatalogItemBuilderExtensions
    {
        public static void AddDiagnosticSupport(
            this ICatalogItemBuilder builder,
            IProcess root,
            bool supportsSelfCalibration)
        {
            // Both modes are stored as the enum's int value and are the same for every module.
            // Only the self-calibration flag differs between items.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)SupportedDeviceSelfTestModes.Basic);
            builder.SetValue(root, DiscoverySymbols.SupportsSelfCalibration, supportsSelfCalibration);
        }

        public static IProcess BuildDmmPxiModule(
            this ICatalogItemBuilder builder,
            KindName formFactorKind,
            string catalogItemName,
            string? localizedName = null)
        {
            // A null localizedName falls back to the shared multimeter display name. The 4022 item
            // passes its amplifier name instead, so it is labelled differently while still using a
            // DMM kind.
            string localizedItemName = localizedName ?? PXI_Digital_Multimeter;
            // The framework helper takes the display name before the catalog item name, which is
            // the reverse of this method's parameter order.
            return builder.BuildPxi1Module(formFactorKind, localizedItemName, catalogItemName);
        }

        public static IProcess BuildDmmPxieModule(
            this ICatalogItemBuilder builder,
            KindName formFactorKind,
            string catalogItemName)
        {
            return builder.BuildPxieModule(formFactorKind, PXI_Digital_Multimeter, catalogItemName);
        }

        public static IProcess BuildDmmDesktopModule(
            this ICatalogItemBuilder builder,
            KindName formFactorKind,
            string catalogItemName)
        {
            // The desktop root is assembled here rather than by a single framework call. The
            // module is created through the high-level helper, and then a desktop slot connector
            // is attached to that same root before it is returned.
            var highLevelHelper = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var module = highLevelHelper.CreateRoot(formFactorKind, Digital_Multimeter_Device, catalogItemName);
            highLevelHelper.AddModuleConnector(module, new DesktopSlotConnectorInfo());
            return module;
        }

        public static IProcess BuildDmmUsbDevice(
            this ICatalogItemBuilder builder,
            KindName formFactorKind,
            string catalogItemName)
        {
            return builder.BuildUsbDevice(formFactorKind, Digital_Multimeter_Device, catalogItemName);
        }
    }
}
