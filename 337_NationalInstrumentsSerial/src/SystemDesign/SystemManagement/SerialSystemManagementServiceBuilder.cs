/*
 * Connects the serial resource change services and the distribution warning provider to the system
 * model kinds they serve. Build creates one instance of each service and registers it. The
 * interface service goes to serial interfaces, while the device service and the warning provider
 * each go to the PCI, PXI and USB serial device kinds.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemDesign.SystemManagement
{
    /// <summary>
    /// With a shared creation policy, the composition container keeps a single instance of this
    /// builder.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(SerialSystemModelNamespaceSchema.ParsableNamespaceName, "http://www.ni.com/SystemDesigner/Common/SystemModel")]
    internal class SerialSystemManagementServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Serial Interface Resource Change Behavior
            var interfaceBehavior = new SerialInterfaceResourceChangeService();
            // The interface service is registered only for SerialInterfaceKind.
            helper.RegisterSystemApiResourceChangeService<SerialInterfaceKind>(interfaceBehavior);

            // Serial Device Resource Change Behavior
            var deviceBehavior = new SerialDeviceResourceChangeService();
            // One device service instance is registered for all three device kinds; the class
            // declares no fields, so no state is shared between them.
            helper.RegisterSystemApiResourceChangeService<PciSerialModuleKind>(deviceBehavior);
            helper.RegisterSystemApiResourceChangeService<PxiSerialModuleKind>(deviceBehavior);
            helper.RegisterSystemApiResourceChangeService<UsbSerialDeviceKind>(deviceBehavior);

            // Hardware distribution warning provider
            var warningProvider = new SerialHardwareDistributionWarningProvider();
            // The warning provider is registered for the device kinds, not for
            // SerialInterfaceKind; it reaches the interfaces through each device's descendant
            // content.
            helper.RegisterService<IHardwareDistributionWarningProvider, PciSerialModuleKind>(warningProvider);
            helper.RegisterService<IHardwareDistributionWarningProvider, PxiSerialModuleKind>(warningProvider);
            helper.RegisterService<IHardwareDistributionWarningProvider, UsbSerialDeviceKind>(warningProvider);
        }
    }
}
