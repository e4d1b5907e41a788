/*
 * Registers the desktop system-model services as a shared MEF part: desktop modules get the
 * connection service that moves them under the system controller, and the desktop kind gets the
 * match comparer.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.Desktop.SystemManagement
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
    internal class DesktopProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<IDiscoveryConnectionProcessService<ISystemApiBackEnd>, DesktopModuleKind>(new DesktopDiscoveryConnectionService());
            // This is bound to the controller kind because the comparer pairs controllers by their
            // desktop module subprocesses.
            helper.RegisterService<IHardwareMatchComparer, DesktopKind>(new DesktopMatchComparer());
        }
    }
}
