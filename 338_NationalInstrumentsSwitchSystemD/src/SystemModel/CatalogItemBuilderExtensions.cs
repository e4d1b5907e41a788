/*
 * Builds catalog entries for switch block cards and devices through the builder's module
 * high-level helper, then sets symbol values on the root it returns. The card path creates a root
 * with the card kind, a localized label, the local name and a slot count, marks the hardware alias
 * read-only and attaches the matrix topology. The device path creates a root without a slot count
 * and then adds reset and self-test modes through AddDiagnosticSupport.
 */
using System.Xml.Linq;
using NationalInstruments.Restricted.Switch.SystemDesign.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.Switch.SystemDesign.SystemModel;

namespace NationalInstruments.Switch.SystemDesign.SystemModel
{
    internal static class CatalogItemBuilderExtensions
    {
        public static IProcess BuildSwitchBlockCard(this ICatalogItemBuilder builder, XName name, MatrixTopologyInfo topologyInfo, int slots)
        {
            var moduleBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            // Only the local part of the XName is passed, so the namespace is dropped. The slot
            // count is the last argument.
            var root = moduleBuilder.CreateRoot(SwitchBlockCardKind.Name, LocalizedStrings.SWB_Matrix_Module, name.LocalName, null, slots);

            builder.SetValue(root, DiscoverySymbols.IsHardwareAliasReadOnly, true);

            builder.SetValue(root, SwitchSymbols.MatrixTopologyInfo, topologyInfo);

            return root;
        }

        public static IProcess BuildSwitchBlockDevice(this ICatalogItemBuilder builder, XName name)
        {
            var deviceBuilder = builder.GetHighLevelHelper<IModuleHighLevelHelper>();
            var root = deviceBuilder.CreateRoot(SwitchBlockDeviceKind.Name, LocalizedStrings.SWB_Device, name.LocalName, null);

            // Only the device root gets reset and self-test modes here; BuildSwitchBlockCard does
            // not call this.
            builder.AddDiagnosticSupport(root);

            return root;
        }

        public static void AddDiagnosticSupport(this ICatalogItemBuilder builder, IProcess root)
        {
            // Each mode enum is cast to int before it is stored, so the symbol holds a plain
            // integer.
            builder.SetValue(root, DiscoverySymbols.SupportedResetModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceResetModes.ReinitializeHardware);
            builder.SetValue(root, DiscoverySymbols.SupportedSelfTestModes, (int)NationalInstruments.SystemDiagram.Design.SupportedDeviceSelfTestModes.Basic);
        }
    }
}
