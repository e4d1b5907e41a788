using System.Threading.Tasks;
using System.Windows;
using Foundation;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Core;

namespace NationalInstruments.ProjectExplorer.Design
{
    /// <summary>
    /// Factory for <see cref="ProjectInformationIconProjectService"/>.
    /// </summary>
    [Preserve(AllMembers = true)]
    [ExportProjectServiceFactory]
    [BindsToModelDefinitionType("NationalInstruments.ProjectExplorer.Modeling.ProjectInformationIcon")]
    [ImmediateBind]
    public class ProjectInformationIconProjectServiceFactory : ProjectServiceFactory
    {
        /// <inheritdoc />
        protected override IProjectService CreateService()
        {
            // The service is created through the host, so its dependencies are supplied by
            // composition.
            return Host.CreateInstance<ProjectInformationIconProjectService>();
        }
    }

    /// <summary>
    /// The project service for <see cref="ProjectInformationIcon"/>.
    /// </summary>
    public class ProjectInformationIconProjectService : ProjectService
    {
        /// <summary>
        /// Save the project information icon.
        /// </summary>
        public override Task OnProjectSaveAsync()
        {
            // Nothing is written when no item is attached. The cast yields null when the reference
            // definition is not a ProjectInformationIcon, and the call would then throw.
            if (AssociatedItem != null)
            {
                // Models definition type is defined as ProjectInformationIcon class.
                (AssociatedItem.ReferenceDefinition as ProjectInformationIcon).WriteToStorage();
            }
            // Writing is synchronous, so an already completed task is returned.
            return AsyncHelpers.CompletedTask;
        }
    }
}
