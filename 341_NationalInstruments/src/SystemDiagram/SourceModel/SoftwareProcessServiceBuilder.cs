/*
 * Gives the software kind two services: a hardware group service tied to the software group
 * constant, and a table content service.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(@"http://www.ni.com/SystemDesigner/SystemModel")]
    internal sealed class SoftwareProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Software content is placed in the group named by SoftwareSystemHardwareGroup.
            helper.RegisterService<SystemHardwareGroupService, SoftwareKind>(
                new SystemHardwareGroupService(SystemHardwareConstants.SoftwareSystemHardwareGroup));

            // The factory supplies the default column set, a single ShowInDiagram column.
            helper.RegisterService<ISystemDocumentSctContentService, SoftwareKind>(
                SoftwareSctContentService.Create(helper.GetKind<SoftwareKind>()));
        }
    }
}
