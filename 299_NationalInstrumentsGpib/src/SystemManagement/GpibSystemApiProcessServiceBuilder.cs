/*
 * Registers GPIB's System API resource change handling when process services are built for the
 * GPIB and common system model namespaces. A single GpibSystemApiResourceChangeService instance
 * covers six kinds: desktop, PXI, USB, ENET/1000 and ExpressCard GPIB hardware, plus the GPIB
 * connector.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Gpib.SystemManagement
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/Gpib/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel")]
    internal class GpibSystemApiProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // One instance is shared by all six registrations; the fields this service declares
            // are all static.
            var gpibSystemApiResourceChangeService = new GpibSystemApiResourceChangeService();
            helper.RegisterSystemApiResourceChangeService<GpibDesktopModuleKind>(gpibSystemApiResourceChangeService);
            helper.RegisterSystemApiResourceChangeService<GpibPxiModuleKind>(gpibSystemApiResourceChangeService);
            helper.RegisterSystemApiResourceChangeService<GpibUsbDeviceKind>(gpibSystemApiResourceChangeService);
            helper.RegisterSystemApiResourceChangeService<GpibEnet1000DeviceKind>(gpibSystemApiResourceChangeService);
            helper.RegisterSystemApiResourceChangeService<GpibExpressCardModuleKind>(gpibSystemApiResourceChangeService);
            helper.RegisterSystemApiResourceChangeService<GpibConnectorKind>(gpibSystemApiResourceChangeService);
        }
    }
}
