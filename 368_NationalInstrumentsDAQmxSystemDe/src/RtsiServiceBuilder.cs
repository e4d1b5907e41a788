/*
 * Registers the RTSI services with the process service builder: command content, a context menu
 * and System API resource-change handling, each bound to a model kind.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDesigner.Plugin;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.MetaDiagram.Design;
using ISystemModelContent = NationalInstruments.SourceModel.ISystemModelContent;
using RtsiKind = NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel.RtsiKind;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// A single shared instance of this builder is created, and its part metadata names the
    /// ConfigureRtsiCables feature toggle.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Desktop/SystemModel", "http://www.ni.com/SystemDesigner/Common/SystemModel")]
    [PartMetadata("RequiredFeatureToggle", "SystemDesigner.FeatureToggle.ConfigureRtsiCables")]
    public class RtsiServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Each call passes a new service instance keyed by service type and kind; cable
            // creation goes to desktop hosts.
            helper.RegisterService<CommandContentService, DesktopHostKind>(new RtsiCableCreatorCommandContentService());
            helper.RegisterService<CommandContentService, DesktopModuleKind>(new ConnectedRtsiCommandContentService());
            // RTSI items get their own command content and, next, a context menu service.
            helper.RegisterService<CommandContentService, RtsiKind>(new RtsiCommandContentService());
            helper.RegisterService<SystemHardwareContextMenuService, RtsiKind>(new RtsiContextMenuService());
            // Resource changes are watched for RTSI items and, separately, for desktop modules.
            helper.RegisterSystemApiResourceChangeService<RtsiKind>(new RtsiSystemApiResourceChangeService());
            helper.RegisterSystemApiResourceChangeService<DesktopModuleKind>(new SyncConnectionResourceChangeService());
        }
    }
}
