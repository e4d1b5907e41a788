/*
 * Registers one hardware driver service that declares a single required driver package with a
 * minimum version. That service is registered for six hardware kinds: PCI, PXI, USB and C Series
 * modules, plus the SubD9 port and connector.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.XNET.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.XNET.SystemDesigner.Plugin.SystemDiagram
{
    /// <summary>
    /// Ties this builder to the XNET system model namespace. The Shared creation policy makes
    /// composition create only one builder instance.
    /// </summary>
    [ProcessServiceBuilder("http://www.vendor.example/XNET.SystemDesigner.Plugin/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class XNETHardwareDriverServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // One instance is built here and reused for each registration below.
            IHardwareDriverService serviceInstance = new SimpleHardwareDriverService(new[]
            {
                HardwareDriverPackageInfo.CreateBuilder("ni-xnet", "NI-XNET")
                    .AsRequired(true)
                    .WithMinimumRequiredVersion("18.5.0")
                    .Build()
            });
            helper.RegisterService<IHardwareDriverService, XNETPCIModuleKind>(serviceInstance);
            helper.RegisterService<IHardwareDriverService, XNETPXIModuleKind>(serviceInstance);
            helper.RegisterService<IHardwareDriverService, XNETUSBDeviceKind>(serviceInstance);
            helper.RegisterService<IHardwareDriverService, XNETcSeriesModuleKind>(serviceInstance);
            helper.RegisterService<IHardwareDriverService, SubD9PortKind>(serviceInstance);
            helper.RegisterService<IHardwareDriverService, SubD9ConnectorKind>(serviceInstance);
        }
    }
}
