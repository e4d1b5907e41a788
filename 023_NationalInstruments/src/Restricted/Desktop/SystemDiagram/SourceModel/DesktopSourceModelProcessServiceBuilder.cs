/*
 * Registers hardware content services for two kinds. HostTargetKind gets the shared null service
 * instance. DesktopHostKind gets two services: one bound to the system diagram definition and one
 * bound to the system management definition, which never creates content.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.SourceModel
{
    /// <summary>
    /// ProcessServiceBuilder to register services for Desktop System sytems.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
    class DesktopSourceModelProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ISystemHardwareContentService, HostTargetKind>(
                NullSystemHardwareContentService.Instance);
            helper.RegisterService<ISystemHardwareContentService, DesktopHostKind>(
                new DesktopHostDesignContentService());
            // Both DesktopHostKind registrations use the same service type. They differ only in
            // the keywords that each constructor assigns to BindsToKeywords.
            helper.RegisterService<ISystemHardwareContentService, DesktopHostKind>(
                new DesktopHostLiveContentService());
        }
    }
}
