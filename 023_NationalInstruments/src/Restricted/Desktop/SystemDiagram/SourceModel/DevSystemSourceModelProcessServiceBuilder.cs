/*
 * Registers three source-model services for DevSystemKind. These are the hardware content service,
 * which is not editable, the SCT content service built with the kind looked up from the helper,
 * and a target SCT path provider keyed by DevSystemKind.Name.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.SourceModel
{
    /// <summary>
    /// ProcessServiceBuilder to register services for DevSystem systems.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
    class DevSystemSourceModelProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The kind is fetched before the registrations because the SCT content service
            // constructor needs it.
            var kind = helper.GetKind<DevSystemKind>();
            helper.RegisterService<ISystemHardwareContentService, DevSystemKind>(new DevSystemHardwareContentService());
            helper.RegisterService<ISystemDocumentSctContentService, DevSystemKind>(new DevSystemSctContentService(kind));
            helper.RegisterService<ISystemDocumentSctPathProviderService, DevSystemKind>(new TargetSctPathProviderService(DevSystemKind.Name));
        }
    }
}
