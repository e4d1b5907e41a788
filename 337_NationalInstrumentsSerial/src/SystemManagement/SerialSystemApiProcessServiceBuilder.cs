/*
 * When the designer builds process services for the serial system-model namespace, this registers
 * the serial services. One resource-change service is registered for serial interfaces, and one
 * warning provider is registered for PXI, PCI and USB serial modules.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Serial.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemManagement
{
    /// <summary>
    /// Builder used to register the SystemApi Services with the designer.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(Serial.SystemModel.SerialSystemModelNamespaceSchema.ParsableNamespaceName, "http://www.ni.com/SystemDesigner/Common/SystemModel")]
    internal class SerialSystemApiProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            var service = new SerialSystemApiResourceChangeService();
            // Registered against SerialInterfaceKind, so the values read from the system API are
            // applied to interface content rather than to module content.
            helper.RegisterSystemApiResourceChangeService<SerialInterfaceKind>(service);

            // A single instance serves all three module kinds. The class shown holds only
            // constants, so it keeps no per-module state.
            SerialHardwareDistributionWarningProvider provider = new SerialHardwareDistributionWarningProvider();
            helper.RegisterService<IHardwareDistributionWarningProvider, PxiSerialModuleKind>(provider);
            helper.RegisterService<IHardwareDistributionWarningProvider, PciSerialModuleKind>(provider);
            helper.RegisterService<IHardwareDistributionWarningProvider, UsbSerialModuleKind>(provider);
        }
    }
}
