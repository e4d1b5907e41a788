/*
 * Exported envoy service factory, bound immediately to the project information icon model type;
 * each CreateService call returns a new service that writes the icon to storage on project save.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ProjectExplorer.Design
{
    [Foundation.Preserve(AllMembers = true)]
    [ExportEnvoyServiceFactory]
    [BindsToModelDefinitionType(ProjectInformationIcon.ModelDefinitionTypeString)]
    [ImmediateBind]
    public class ProjectInformationIconEnvoyServiceFactory : EnvoyServiceFactory
    {
        /// <inheritdoc />
        protected override EnvoyService CreateService()
        {
            return new ProjectInformationIconEnvoyService();
        }
    }
}
