/*
 * Registers the VISA system diagram services with the kind-based service registry when Build runs.
 * Through RegisterVisaService, the alias service, alias duplicate checker, resource commands and
 * alias display are registered for VISA devices and PCIe resources. The same resource command and
 * alias display instances also serve PXI generic peripheral modules. Serial connectors get both
 * the serial port command service and the identification command service, and that identification
 * service is also shared by GPIB connectors and GPIB and serial resources.
 */
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesign.SystemModel;

namespace NationalInstruments.Visa.SystemDesign.SystemDiagram;

/// <summary>
/// With a shared creation policy, the composition container hands out a single builder instance.
/// </summary>
[PartCreationPolicy(CreationPolicy.Shared)]
[ProcessServiceBuilder("http://www.ni.com/Visa.SystemDesigner/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel", "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel")]
internal class VisaSystemDiagramServiceBuilder : IProcessServiceBuilder
{
    public void Build(IProcessServiceBuilderHelper helper)
    {
        RegisterVisaService<HardwareAliasService>(helper, (HardwareAliasService)(object)new VisaHardwareAliasService());
        RegisterVisaService<ErrorDetector>(helper, new NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram.VisaHardwareAliasDuplicateChecker());
        // Kept in a local so one instance serves both VISA kinds and the PXI module kind.
        var visaResourceCommandContentService = new VisaResourceCommandContentService();
        RegisterVisaService(helper, (CommandContentService)visaResourceCommandContentService);
        var visaResourceHardwareAliasDisplayService = new VisaResourceHardwareAliasDisplayService();
        RegisterVisaService<HardwareAliasDisplayService>(helper, visaResourceHardwareAliasDisplayService);
        ((IKindServiceBuilderHelper)helper).RegisterService<CommandContentService, PxiGenericPeripheralModuleBaseKind>(visaResourceCommandContentService);
        ((IKindServiceBuilderHelper)helper).RegisterService<HardwareAliasDisplayService, PxiGenericPeripheralModuleBaseKind>(visaResourceHardwareAliasDisplayService);
        ((IKindServiceBuilderHelper)helper).RegisterService<CommandContentService, SerialConnectorKind>(new VisaSerialPortCommandContentService());
        var commandContentService = new VisaIdentificationCommandContentService();
        ((IKindServiceBuilderHelper)helper).RegisterService<CommandContentService, GpibConnectorKind>(commandContentService);
        ((IKindServiceBuilderHelper)helper).RegisterService<CommandContentService, SerialConnectorKind>(commandContentService);
        ((IKindServiceBuilderHelper)helper).RegisterService<CommandContentService, VisaGpibResourceKind>(commandContentService);
        ((IKindServiceBuilderHelper)helper).RegisterService<CommandContentService, VisaSerialResourceKind>(commandContentService);
    }

    /// <summary>
    /// Registers the same instance under T for both the VISA device kind and the VISA PCIe resource
    /// kind.
    /// </summary>
    private void RegisterVisaService<T>(IProcessServiceBuilderHelper helper, T service)
        where T : class
    {
        ((IKindServiceBuilderHelper)helper).RegisterService<T, VisaDeviceKind>(service);
        ((IKindServiceBuilderHelper)helper).RegisterService<T, VisaPcieResourceKind>(service);
    }
}
