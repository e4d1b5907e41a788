/*
 * Registers an ISystemHardwareGroupService and an ISystemDocumentSctContentService for
 * SoftwareKind when Build is called, as a shared composition part tied to the system model
 * namespace.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(NationalInstruments.SystemModel.SystemModelSourceModelConstants.Namespace.Name)]
    internal class SoftwareProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ISystemHardwareGroupService, SoftwareKind>(new SystemHardwareGroupService(SystemHardwareConstants.SoftwareSystemHardwareGroup));
            // Reads the SoftwareKind from the helper to create this service, so that kind must be
            // obtainable from the helper during Build.
            helper.RegisterService<ISystemDocumentSctContentService, SoftwareKind>(SoftwareSctContentService.Create(helper.GetKind<SoftwareKind>()));
        }
    }
}
